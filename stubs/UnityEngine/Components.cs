// Stand-in for the Unity engine's built-in components: they hold state and draw or play nothing.
namespace UnityEngine
{
	/// <summary>A trigger's state is the name of the last trigger set, or the state that Play chose.</summary>
	public class Animator : Behaviour
	{
		string state = "";

		public void SetTrigger(string name) => state = name;

		public void Play(string stateName) => state = stateName;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state) => this.state = state;

		public bool IsName(string name) => name == state;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Collider2D : Behaviour
	{
	}
}
