// Stand-in for the Unity engine's GameObject: a named, tagged holder of components in the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		public Transform transform { get; }

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			if (inScene)
				Engine.objects.Add(this);
			transform = (Transform)Attach(new Transform());
		}

		public T AddComponent<T>() where T : Component => (T)Attach((Component)Activator.CreateInstance(typeof(T)));

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (inScene && component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		/// <summary>The object's own components first, then its children's in the order they were added.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found)
		{
			foreach (Component component in components)
				if (component is T match)
					found.Add(match);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

		/// <summary>Calls the named method, public or not, on each behaviour of an object in the scene.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!inScene)
				return;
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour behaviour)
					Engine.Call(behaviour, methodName, value);
		}
	}
}
