// Stand-in for the Unity engine (UnityEngine): only what the game's scripts use; see DESIGN.md.
// The engine itself: the frame loop and virtual clock, the lifecycle messages (by reflection),
// Invoke, coroutines, Destroy and Instantiate. Files, scenes and resources are in Assets.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		/// <summary>
		/// Each frame moves the clock by exactly this step (times Time.timeScale for game time),
		/// whereas Unity takes its delta from real elapsed time, so the same run always gives the
		/// same times here.
		/// </summary>
		public const float FrameStep = 1f / 30f;
		const double Eps = 1e-6;

		internal static double time, realTime;
		internal static float scaledDelta, unscaledDelta;
		static int frame;
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Component> live = new List<Component>();     // awoken behaviours, in awake order
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
		static int invokeSeq;

		/// <summary>Exceptions thrown by game code inside a message, Invoke, coroutine or tap: logged and kept here, as Unity logs and goes on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		public static int FrameCount => frame;
		public static IEnumerable<GameObject> Roots
		{
			get { foreach (GameObject g in roots.ToArray()) if (!g.destroyed) yield return g; }
		}

		public static string GetPath(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
			return path;
		}

		/// <summary>First active GameObject whose path ends with the suffix (at a '/' boundary), depth first over Roots.</summary>
		public static GameObject Find(string pathSuffix)
		{
			foreach (GameObject r in Roots)
			{
				GameObject g = FindIn(r, r.name, pathSuffix);
				if (g != null) return g;
			}
			return null;
		}
		static GameObject FindIn(GameObject g, string path, string suffix)
		{
			if (!g.activeInHierarchy) return null;
			if (path == suffix || path.EndsWith("/" + suffix, StringComparison.Ordinal)) return g;
			foreach (Transform c in g.transform.children.ToArray())
			{
				GameObject found = FindIn(c.gameObject, path + "/" + c.gameObject.name, suffix);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>Destroys everything (DontDestroyOnLoad roots too) and returns the clock and all state to the start.</summary>
		public static void Reset()
		{
			foreach (GameObject r in roots.ToArray()) DestroyNow(r);
			roots.Clear(); live.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroy.Clear(); pendingLoads.Clear();
			resourceCache.Clear(); Exceptions.Clear();
			time = realTime = 0; scaledDelta = unscaledDelta = 0; frame = 0;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			Input.touches = new Touch[0];
			Random.Reset();
			UIToggle.ResetAll(); UIButton.current = null; UICamera.ResetAll();
			AudioListener.volume = 1f;
		}

		public static void RunSeconds(float seconds) => RunFrames((int)Math.Ceiling(seconds / FrameStep - 1e-4));

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		/// <summary>
		/// Only Start, Update and LateUpdate are sent each frame, with Invoke and coroutine steps
		/// between them; unlike Unity, no FixedUpdate step is ever run.
		/// </summary>
		static void RunFrame()
		{
			frame++;
			unscaledDelta = FrameStep;
			scaledDelta = FrameStep * Time.timeScale;
			realTime += unscaledDelta;
			time += scaledDelta;

			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (Component c in live.ToArray())
					if (!c.started && Runs(c)) { c.started = true; any = true; Send(c, "Start"); }
				if (!any) break;
			}
			foreach (Component c in live.ToArray())
				if (c.started && Runs(c)) { c.EngineUpdate(); Send(c, "Update"); }
			RunInvokes();
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Ready(co)) Step(co);
			foreach (Component c in live.ToArray())
				if (c.started && Runs(c)) Send(c, "LateUpdate");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && co.endOfFrame) { co.endOfFrame = false; Step(co); }
			EndOfFrame();
		}

		static bool Runs(Component c) => !c.destroyed && c.IsEnabled && c.go.activeInHierarchy;

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, double> d in pendingDestroy.ToArray())
				if (d.Value <= time + Eps) { pendingDestroy.Remove(d); DestroyNow(d.Key); }
			RunPendingLoads();
			live.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		// ---- lifecycle ----

		internal static void AddRoot(GameObject g) { if (!roots.Contains(g)) roots.Add(g); }
		internal static void RemoveRoot(GameObject g) => roots.Remove(g);

		internal static void ActivationChanged(GameObject g, bool wasActive)
		{
			bool now = g.activeInHierarchy;
			if (!wasActive && now) Activate(g);
			else if (wasActive && !now) Deactivate(g);
		}

		static void Activate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (!g.activeInHierarchy) return;
				AwakeAndEnable(c);
			}
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		internal static void AwakeAndEnable(Component c)
		{
			if (c.destroyed || !c.go.activeInHierarchy) return;
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is Behaviour) live.Add(c);
				Send(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.enableSent && !c.destroyed && c.go.activeInHierarchy)
			{
				c.enableSent = true;
				Send(c, "OnEnable");
			}
		}

		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c.enableSent) { c.enableSent = false; Send(c, "OnDisable"); }
				if (c is MonoBehaviour m) StopCoroutines(m);
			}
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.active && !child.gameObject.destroyed) Deactivate(child.gameObject);
		}

		internal static void SetEnableState(Behaviour b, bool on)
		{
			if (on && !b.enableSent) { b.enableSent = true; Send(b, "OnEnable"); }
			else if (!on && b.enableSent) { b.enableSent = false; Send(b, "OnDisable"); }
		}

		// ---- messages by reflection ----

		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static readonly object NoArg = new object();

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.FullName + ":" + name + ":" + argCount;
			if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls a message on a script if it defines it (no argument, or one argument); false when it has none.</summary>
		internal static bool Send(Component c, string name) => Send(c, name, NoArg);
		internal static bool Send(Component c, string name, object arg)
		{
			if (!(c is MonoBehaviour mb)) return false;
			MethodInfo m = FindMethod(c.GetType(), name, arg == NoArg ? 0 : 1);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, arg == NoArg ? null : new[] { arg });
				if (result is IEnumerator e) StartCoroutine(mb, e);
			}
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			catch (Exception e) { Report(e); }
			return true;
		}

		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e) { Report(e); }
		}

		// ---- Invoke ----

		class InvokeEntry { public MonoBehaviour owner; public string name; public double due; public int seq; }

		internal static void AddInvoke(MonoBehaviour owner, string name, float delay)
		{
			invokes.Add(new InvokeEntry { owner = owner, name = name, due = time + delay, seq = invokeSeq++ });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name) =>
			invokes.RemoveAll(e => e.owner == (object)owner && (name == null || e.name == name));

		internal static bool IsInvoking(MonoBehaviour owner, string name) =>
			invokes.Exists(e => e.owner == (object)owner && (name == null || e.name == name));

		static void RunInvokes()
		{
			List<InvokeEntry> due = invokes.FindAll(e => e.due <= time + Eps);
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
			foreach (InvokeEntry e in due)
			{
				if (!invokes.Remove(e) || e.owner.destroyed) continue;
				if (!Send(e.owner, e.name))
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner) co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			if (co.endOfFrame) return false;
			if (co.waitCo != null) return co.waitCo.done;
			if (co.waitOp != null) return co.waitOp.isDone;
			if (co.waitTime >= 0) return time + Eps >= co.waitTime;
			return frame >= co.waitFrame;
		}

		static void Step(Coroutine co)
		{
			if (co.done) return;
			if (co.owner.destroyed) { co.done = true; return; }
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (co.done) return;     // stopped from inside
			if (!more)
			{
				co.done = true;
				Coroutine waiter = co.waiter;
				if (waiter != null && !waiter.done && waiter.waitCo == co) { waiter.waitCo = null; waiter.waitFrame = 0; Step(waiter); }
				return;
			}
			object y = co.routine.Current;
			co.waitFrame = frame + 1; co.waitTime = -1; co.waitOp = null; co.waitCo = null; co.endOfFrame = false;
			if (y is WaitForSeconds w) co.waitTime = time + w.seconds;
			else if (y is WaitForEndOfFrame) co.endOfFrame = true;
			else if (y is AsyncOperation op) co.waitOp = op;
			else if (y is IEnumerator nested) y = StartCoroutine(co.owner, nested);
			if (y is Coroutine child && !child.done) { co.waitCo = child; child.waiter = co; }
		}

		// ---- Destroy ----

		internal static void Destroy(Object obj, float delay, bool timed)
		{
			if (obj == null) return;
			pendingDestroy.Add(new KeyValuePair<Object, double>(obj, timed ? time + delay : double.MinValue));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				if (g.activeInHierarchy) Deactivate(g);
				DestroyTree(g);
				Transform p = g.transform.parent;
				if (p != null) { p.children.Remove(g.transform); g.transform.parentT = null; }
				else roots.Remove(g);
			}
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (obj is Component c)
			{
				if (c.enableSent) { c.enableSent = false; Send(c, "OnDisable"); }
				if (c.awoken) Send(c, "OnDestroy");
				if (c is MonoBehaviour m) StopCoroutines(m);
				c.destroyed = true;
				c.go.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyTree(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
				if (c is MonoBehaviour m) StopCoroutines(m);
				c.destroyed = true;
			}
			g.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray()) DestroyTree(child.gameObject);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) { Object copy = original.ShallowCopy(); copy.name = original.name + "(Clone)"; return copy; }

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone;
			if (src.blueprint != null) clone = src.blueprint.BuildPrefab(src.name, map, src);
			else
			{
				List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
				clone = CloneTree(src, map, pairs);
				foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
				clone.transform.localPosition = src.transform.position;
				clone.transform.localRotation = src.transform.rotation;
			}
			clone.name = src.name + "(Clone)";
			if (position.HasValue) clone.transform.localPosition = position.Value;
			if (rotation.HasValue) clone.transform.localRotation = rotation.Value;
			clone.offStage = false;
			AddRoot(clone);
			if (clone.active) Activate(clone);
			if (original is Component) return map.TryGetValue(original, out Object mapped) ? mapped : null;
			return clone;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(src.name, false) { active = src.active, layer = src.layer, tag = src.tag };
			map[src] = g; map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.children)
			{
				if (child.destroyed) continue;
				GameObject cc = CloneTree(child.gameObject, map, pairs);
				cc.offStage = false;
				cc.transform.parentT = g.transform;
				g.transform.children.Add(cc.transform);
			}
			return g;
		}

		// Unity copies serialized fields: public or [SerializeField], of serializable types (the
		// stand-in's own fields all count as serializable). References into the copied tree are remapped.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			Assembly own = typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false)
						&& !f.IsInitOnly && (t.Assembly == own || Serializable(f.FieldType)))
						f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && !t.IsGenericType) || (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// A [Serializable] class instance comes back as is, so the clone and the source share
			// one object, unlike Unity, which serializes such fields by value and gives the clone
			// its own copy.
			return value;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done, endOfFrame;
		internal int waitFrame;
		internal double waitTime = -1;
		internal AsyncOperation waitOp;
		internal Coroutine waitCo, waiter;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.scaledDelta;
		public static float unscaledDeltaTime => Engine.unscaledDelta;
		/// <summary>
		/// Sums the same virtual unscaled steps as the frame loop, not the wall-clock time Unity
		/// reports, so it only moves when frames are run.
		/// </summary>
		public static float realtimeSinceStartup => (float)Engine.realTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
		public static void LogError(object message) => Console.WriteLine("Error: " + (message?.ToString() ?? "Null"));
	}

	/// <summary>Seeded, so every run is repeatable; Engine.Reset re-seeds it.</summary>
	public static class Random
	{
		static System.Random rng = new System.Random(1);
		internal static void Reset() => rng = new System.Random(1);
		/// <summary>
		/// NextDouble stays below 1, so max itself is never returned, unlike Unity's float Range,
		/// which includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}
}
