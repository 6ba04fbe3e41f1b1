using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

	/// <summary>The example's game scene after its first frame.</summary>
	protected static Polix StartGame()
	{
		GameScene.Build();
		Engine.Run(1);
		return GameObject.FindGameObjectWithTag("Polix").GetComponent<Polix>();
	}

	protected static void Tap()
	{
		Input.Press(KeyCode.Mouse0);
		Engine.Run(1);
		Input.Release(KeyCode.Mouse0);
	}

	protected static GameObject Spawn(GameObject prefab, float x, float y) => UnityEngine.Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);

	/// <summary>A contact as the physics engine delivers it: to both sides.</summary>
	protected static void Touch(GameObject a, GameObject b, string message = "OnTriggerEnter2D")
	{
		a.SendMessage(message, b.GetComponent<Collider2D>());
		b.SendMessage(message, a.GetComponent<Collider2D>());
	}

	protected static void Leave(GameObject a, GameObject b) => Touch(a, b, "OnTriggerExit2D");

	/// <summary>Seeds the random numbers so that the next Random.Range(0, max) gives wanted.</summary>
	protected static void Roll(int wanted, int max)
	{
		int seed = 0;
		while (new System.Random(seed).Next(0, max) != wanted)
			seed++;
		UnityEngine.Random.InitState(seed);
	}

	protected static bool InState(Animator animator, string state) => animator.GetCurrentAnimatorStateInfo(0).IsName(state);

	/// <summary>The digit that each animator shows, in order.</summary>
	protected static string Shown(IEnumerable<Animator> digits) => string.Concat(digits.Select(a => "0123456789".First(d => InState(a, d.ToString()))));
}
