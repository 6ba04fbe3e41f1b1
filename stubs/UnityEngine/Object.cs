// Stand-in for the Unity engine's object model: objects, components, behaviours and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Copies a prefab or scene object, with its children and its components' fields, into the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.Copy((GameObject)(Object)original, null, map);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)map[original];
		}

		public static T[] FindObjectsOfType<T>() where T : Object => Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();

		/// <summary>Removes a game object with its children at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				Engine.doomed.Add(gameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public sealed class Transform : Component
	{
		internal Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Setting the parent keeps the world position; the child then moves with it.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
	}
}
