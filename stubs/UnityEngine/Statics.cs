// Stand-in for the Unity engine's static services: time, input, screen, prefs, random numbers,
// levels and the device. The host sets what a player or a device would.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime => 0.02f;

		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		Space,
		A,
		Escape,
		Mouse0
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		public static bool GetMouseButtonDown(int button) => button == 0 && down.Contains(KeyCode.Mouse0);

		/// <summary>Host side: the key is held from now on, and down in the next frame only.</summary>
		public static void Press(KeyCode key)
		{
			if (held.Add(key))
				down.Add(key);
		}

		public static void Release(KeyCode key) => held.Remove(key);

		internal static void EndFrame() => down.Clear();

		internal static void Reset()
		{
			held.Clear();
			down.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get; private set; }

		public static int height { get; private set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>From min to max - 1.</summary>
		public static int Range(int min, int max) => random.Next(min, max);

		public static void InitState(int seed) => random = new System.Random(seed);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Host side: Quit was called.</summary>
		public static bool quitRequested { get; internal set; }

		/// <summary>There are no scene files: the scene's objects go at the end of the frame and the host builds the next one.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.levelLoaded = true;
		}

		public static void Quit() => quitRequested = true;
	}

	/// <summary>Stand-in for the device: it counts vibrations.</summary>
	public static class Handheld
	{
		public static int vibrateCount { get; internal set; }

		public static void Vibrate() => vibrateCount++;
	}
}
