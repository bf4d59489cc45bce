// Stand-in for the Unity engine (UnityEngine): only what the game's scripts use; see DESIGN.md.
// GameObject: a named node with components; activation drives the lifecycle (see Engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool offStage;          // a template or a tree still being built: never active in hierarchy
		internal bool keepOnLoad;        // DontDestroyOnLoad on a root
		internal Blueprint blueprint;    // set on a template root loaded from a file
		public Transform transform { get; }
		/// <summary>
		/// Any int is kept, unlike Unity, which accepts only layers 0 to 31 and logs an error for
		/// others.
		/// </summary>
		public int layer;
		/// <summary>
		/// Any string is stored, unlike Unity, which throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (inScene) Engine.AddRoot(this);
			else offStage = true;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				for (Transform t = transform; t != null; t = t.parent)
				{
					GameObject g = t.gameObject;
					if (!g.active || g.offStage) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (destroyed || active == value) return;
			bool before = activeInHierarchy;
			active = value;
			Engine.ActivationChanged(this, before);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components.ToArray())
				if (!c.destroyed && c is T t) list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			foreach (T c in GetComponentsInChildren<T>(false)) return c;
			return default(T);
		}
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject g, bool includeInactive, List<T> list)
		{
			if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) return;
			foreach (Component c in g.components)
				if (!c.destroyed && c is T t) list.Add(t);
			foreach (Transform child in g.transform.children.ToArray()) Collect(child.gameObject, includeInactive, list);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return transform;
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy) Engine.AwakeAndEnable(c);
			return c;
		}

		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
	}
}
