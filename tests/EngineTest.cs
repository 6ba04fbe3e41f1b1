using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine stand-in keeps static state: each test starts from an empty scene and empty prefs, with the console captured.</summary>
public abstract class EngineTest : IDisposable
{
	protected readonly StringWriter console = new StringWriter();
	readonly TextWriter original = Console.Out;

	protected EngineTest()
	{
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		Console.SetOut(console);
	}

	public void Dispose() => Console.SetOut(original);

	protected static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
	{
		var gameObject = new GameObject(name) { tag = tag };
		gameObject.transform.position = new Vector3(x, y);
		return gameObject;
	}

	protected static bool InState(Animator animator, string state) => animator.GetCurrentAnimatorStateInfo(0).IsName(state);
}
