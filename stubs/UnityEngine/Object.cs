// Stand-in for the Unity engine (UnityEngine): only what the game's scripts use; see DESIGN.md.
// The base of everything the engine owns: null-like once destroyed, Instantiate, Destroy.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;

		// As in Unity: a destroyed object equals null, but two distinct objects never equal each other.
		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null || (object)b == null) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		internal Object ShallowCopy() { Object o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

		public override string ToString() => (name ?? "") + " (" + GetType().Name + ")";

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);

		public static void Destroy(Object obj) => Engine.Destroy(obj, 0f, false);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t, true);

		/// <summary>The first component of that type on an active object, depth first over the roots.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject root in Engine.Roots)
				foreach (Component c in root.GetComponentsInChildren<Component>(false))
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
}
