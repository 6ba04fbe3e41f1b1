// Stand-in for the Unity engine's player loop, driven by the host: it holds the scene, runs frames
// and makes prefabs. There are no scene files, physics or rendering.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static bool levelLoaded;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>An empty scene, empty prefs, no input and no active social platform.</summary>
		public static void Reset()
		{
			Clear();
			doomed.Clear();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Screen.SetResolution(1280, 720, true);
			Application.loadedLevelName = null;
			Application.quitRequested = false;
			Handheld.vibrateCount = 0;
			Social.Active = null;
			Time.frameCount = 0;
		}

		/// <summary>An object out of the scene: Find doesn't see it and it gets no messages until it is instantiated.</summary>
		public static GameObject Prefab(string name) => new GameObject(name, false);

		/// <summary>Runs frames: Start on new behaviours, then FixedUpdate, then Update, then the frame's removals.</summary>
		public static void Run(int frames = 1)
		{
			for (int frame = 0; frame < frames; frame++)
			{
				for (int i = 0; i < behaviours.Count; i++)
				{
					if (!behaviours[i].started)
					{
						behaviours[i].started = true;
						Call(behaviours[i], "Start", null);
					}
				}
				foreach (string method in new[] { "FixedUpdate", "Update" })
					foreach (MonoBehaviour behaviour in behaviours.ToArray())
						if (behaviour.started)
							Call(behaviour, method, null);
				foreach (GameObject gameObject in doomed)
				{
					gameObject.transform.parent = null;
					Remove(gameObject);
				}
				doomed.Clear();
				if (levelLoaded)
					Clear();
				Input.EndFrame();
				Time.frameCount++;
			}
		}

		static void Clear()
		{
			foreach (GameObject gameObject in objects)
				gameObject.inScene = false;
			objects.Clear();
			behaviours.Clear();
			levelLoaded = false;
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.inScene = false;
			objects.Remove(gameObject);
			behaviours.RemoveAll(b => b.gameObject == gameObject);
			foreach (Transform child in gameObject.transform.children)
				Remove(child.gameObject);
		}

		internal static void Call(MonoBehaviour behaviour, string name, object value)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
				methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
				if (!(component is Transform))
					map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform, map);
			if (parent == null)
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields(pair.Key, pair.Value, map);
			return copy;
		}

		/// <summary>Field values go over as they are, but references into the copied hierarchy point at the copies.</summary>
		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					field.SetValue(copy, Remap(field.GetValue(source), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj && map.TryGetValue(obj, out Object copy))
				return copy;
			if (value is Array array)
			{
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					array.SetValue(Remap(array.GetValue(i), map), i);
				return array;
			}
			return value;
		}
	}
}
