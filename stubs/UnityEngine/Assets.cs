// Stand-in for the Unity engine (UnityEngine): only what the game's scripts use; see DESIGN.md.
// Scenes and prefabs from the plain text files under Assets/ ("Prefab and scene files" in
// DESIGN.md), Resources.Load, Application.LoadLevel(Async) and the save folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static partial class Engine
	{
		static string assetsPath;
		static readonly Dictionary<string, GameObject> resourceCache = new Dictionary<string, GameObject>();
		static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();

		/// <summary>The folder holding Resources/ and Scenes/. Default: the first "Assets" folder found walking up from the working directory, then from the program's folder.</summary>
		public static string AssetsPath
		{
			get => assetsPath ?? (assetsPath = FindAssets(Directory.GetCurrentDirectory()) ?? FindAssets(AppContext.BaseDirectory) ?? "Assets");
			set => assetsPath = value;
		}

		static string FindAssets(string dir)
		{
			for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, "Assets");
				if (Directory.Exists(p)) return p;
			}
			return null;
		}

		/// <summary>Builds Assets/Scenes/NAME.txt now, as a level load does at the end of a frame.</summary>
		public static void LoadScene(string name)
		{
			foreach (KeyValuePair<Object, double> d in pendingDestroy.ToArray())
				if (d.Value == double.MinValue) { pendingDestroy.Remove(d); DestroyNow(d.Key); }
			PerformLoad(name);
		}

		internal static void QueueLoad(string name, AsyncOperation op) => pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));

		static void RunPendingLoads()
		{
			while (pendingLoads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> load = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				PerformLoad(load.Key);
				if (load.Value != null) { load.Value.progress = 1f; load.Value.isDone = true; }
			}
		}

		static void PerformLoad(string name)
		{
			string file = AssetFile("Scenes", name);
			if (!File.Exists(file)) { Debug.LogError("Level '" + name + "' couldn't be loaded (no " + file + ")."); return; }
			Blueprint scene = Blueprint.Parse(file, true);
			foreach (GameObject r in roots.ToArray())
				if (!r.keepOnLoad) DestroyNow(r);
			List<GameObject> built = scene.BuildScene();
			Application.loadedLevelName = name;
			foreach (GameObject r in built) { r.offStage = false; AddRoot(r); }
			foreach (GameObject r in built)
				if (!r.destroyed && r.activeInHierarchy) Activate(r);
		}

		/// <summary>Assets/FOLDER/NAME.txt, else the same file under the folder named by GAME_ASSETS (level test data).</summary>
		static string AssetFile(string folder, string name)
		{
			string file = Path.Combine(AssetsPath, folder, name + ".txt");
			string extra = Environment.GetEnvironmentVariable("GAME_ASSETS");
			return File.Exists(file) || string.IsNullOrEmpty(extra) ? file : Path.Combine(extra, folder, name + ".txt");
		}

		internal static GameObject LoadResource(string path)
		{
			if (resourceCache.TryGetValue(path, out GameObject cached) && cached != null) return cached;
			string file = AssetFile("Resources", path);
			if (!File.Exists(file)) return null;
			Blueprint bp = Blueprint.Parse(file, false);
			string rootName = path.Substring(path.LastIndexOf('/') + 1);
			GameObject template = bp.BuildPrefab(rootName, null, null);
			template.blueprint = bp;
			resourceCache[path] = template;
			return template;
		}

		// ---- component types by simple name ----

		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		static bool loadedAll;

		internal static Type ResolveComponentType(string name)
		{
			if (typeCache.TryGetValue(name, out Type t)) return t;
			t = SearchType(name);
			if (t == null && !loadedAll) { loadedAll = true; LoadReferencedAssemblies(); t = SearchType(name); }
			if (t != null) typeCache[name] = t;
			return t;
		}

		static Type SearchType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic) continue;
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				catch { continue; }
				foreach (Type t in types)
					if (t != null && t.Name == name && !t.IsNested && !t.IsAbstract && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		// Game types live in the game's assembly, which may not be loaded yet when the first file is read.
		static void LoadReferencedAssemblies()
		{
			HashSet<string> seen = new HashSet<string>();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) seen.Add(a.GetName().Name);
			Queue<Assembly> queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			while (queue.Count > 0)
				foreach (AssemblyName n in queue.Dequeue().GetReferencedAssemblies())
					if (seen.Add(n.Name) && !IsFramework(n.Name))
						try { queue.Enqueue(Assembly.Load(n)); } catch { }
			foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
			{
				string n = Path.GetFileNameWithoutExtension(dll);
				if (seen.Add(n) && !IsFramework(n))
					try { Assembly.LoadFrom(dll); } catch { }
			}
		}

		static bool IsFramework(string n) =>
			n.StartsWith("System", StringComparison.Ordinal) || n.StartsWith("Microsoft", StringComparison.Ordinal)
			|| n.StartsWith("xunit", StringComparison.Ordinal) || n.StartsWith("testhost", StringComparison.Ordinal)
			|| n == "mscorlib" || n == "netstandard" || n.StartsWith("NuGet", StringComparison.Ordinal) || n.StartsWith("Newtonsoft", StringComparison.Ordinal);
	}

	/// <summary>
	/// A parsed prefab or scene file: one line per GameObject, parents before children:
	/// PATH [COMPONENT [field=value ...] ...]. '.' is a prefab's root; a leading '-' starts the
	/// object inactive; '#' starts a comment line. Values may be double-quoted (with \" and \n).
	/// A GameObject or component value names an object of the same file, else a prefab under Resources.
	/// </summary>
	internal sealed class Blueprint
	{
		sealed class Line { public string path; public bool inactive; public int number; public List<Part> parts = new List<Part>(); }
		sealed class Part { public string type; public List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>(); }

		string file;
		bool isScene;
		readonly List<Line> lines = new List<Line>();

		internal static Blueprint Parse(string file, bool isScene)
		{
			Blueprint bp = new Blueprint { file = file, isScene = isScene };
			string[] text = File.ReadAllLines(file);
			for (int i = 0; i < text.Length; i++)
			{
				string s = text[i].Trim();
				if (s.Length == 0 || s[0] == '#') continue;
				List<string> tokens = Tokenize(s);
				Line line = new Line { number = i + 1 };
				string path = tokens[0];
				if (path.StartsWith("-")) { line.inactive = true; path = path.Substring(1); }
				line.path = Normalize(path);
				for (int k = 1; k < tokens.Count; k++)
				{
					string tok = tokens[k];
					int eq = tok.IndexOf('=');
					if (eq < 0) line.parts.Add(new Part { type = tok });
					else if (line.parts.Count == 0) Debug.LogError(bp.Where(line) + "field '" + tok + "' before any component");
					else line.parts[line.parts.Count - 1].fields.Add(new KeyValuePair<string, string>(tok.Substring(0, eq), tok.Substring(eq + 1)));
				}
				bp.lines.Add(line);
			}
			return bp;
		}

		static string Normalize(string path)
		{
			if (path == ".") return "";
			if (path.StartsWith("./")) path = path.Substring(2);
			return path.Trim('/');
		}

		static List<string> Tokenize(string s)
		{
			List<string> tokens = new List<string>();
			StringBuilder cur = new StringBuilder();
			bool quoted = false, any = false;
			for (int i = 0; i < s.Length; i++)
			{
				char ch = s[i];
				if (quoted)
				{
					if (ch == '\\' && i + 1 < s.Length) { char n = s[++i]; cur.Append(n == 'n' ? '\n' : n); }
					else if (ch == '"') quoted = false;
					else cur.Append(ch);
				}
				else if (ch == '"') { quoted = true; any = true; }
				else if (char.IsWhiteSpace(ch)) { if (any || cur.Length > 0) tokens.Add(cur.ToString()); cur.Clear(); any = false; }
				else cur.Append(ch);
			}
			if (any || cur.Length > 0) tokens.Add(cur.ToString());
			return tokens;
		}

		string Where(Line line) => Path.GetFileName(file) + ":" + line.number + ": ";

		/// <summary>Builds the prefab's tree off stage (not in the scene, not awake). When
		/// <paramref name="map"/> is given, the template's components are mapped to the new ones.</summary>
		internal GameObject BuildPrefab(string rootName, Dictionary<Object, Object> map, GameObject template)
		{
			Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
			GameObject root = new GameObject(rootName, false);
			byPath[""] = root;
			Build(byPath, null);
			if (map != null && template != null) MapTree(template, root, map);
			return root;
		}

		internal List<GameObject> BuildScene()
		{
			List<GameObject> roots = new List<GameObject>();
			Build(new Dictionary<string, GameObject>(), roots);
			return roots;
		}

		static void MapTree(GameObject from, GameObject to, Dictionary<Object, Object> map)
		{
			map[from] = to;
			for (int i = 0; i < from.components.Count && i < to.components.Count; i++) map[from.components[i]] = to.components[i];
			for (int i = 0; i < from.transform.children.Count && i < to.transform.children.Count; i++)
				MapTree(from.transform.children[i].gameObject, to.transform.children[i].gameObject, map);
		}

		void Build(Dictionary<string, GameObject> byPath, List<GameObject> sceneRoots)
		{
			List<KeyValuePair<Component, KeyValuePair<Line, Part>>> toSet = new List<KeyValuePair<Component, KeyValuePair<Line, Part>>>();
			foreach (Line line in lines)
			{
				if (line.path.Length == 0 && isScene) { Debug.LogError(Where(line) + "'.' is not allowed in a scene"); continue; }
				GameObject g = GetOrCreate(line.path, byPath, sceneRoots);
				if (line.inactive) g.active = false;
				foreach (Part part in line.parts)
				{
					Type t = Engine.ResolveComponentType(part.type);
					if (t == null) { Debug.LogError(Where(line) + "unknown component '" + part.type + "'"); continue; }
					Component c;
					if (t == typeof(Transform)) c = g.transform;
					else { c = (Component)Activator.CreateInstance(t, true); g.Attach(c); }
					toSet.Add(new KeyValuePair<Component, KeyValuePair<Line, Part>>(c, new KeyValuePair<Line, Part>(line, part)));
				}
			}
			foreach (KeyValuePair<Component, KeyValuePair<Line, Part>> item in toSet)
				foreach (KeyValuePair<string, string> f in item.Value.Value.fields)
					SetField(item.Key, f.Key, f.Value, byPath, item.Value.Key);
		}

		GameObject GetOrCreate(string path, Dictionary<string, GameObject> byPath, List<GameObject> sceneRoots)
		{
			if (byPath.TryGetValue(path, out GameObject g)) return g;
			int slash = path.LastIndexOf('/');
			GameObject parent = slash >= 0 ? GetOrCreate(path.Substring(0, slash), byPath, sceneRoots) : (isScene ? null : byPath[""]);
			g = new GameObject(path.Substring(slash + 1), false);
			if (parent != null)
			{
				g.offStage = false;
				g.transform.parentT = parent.transform;
				parent.transform.children.Add(g.transform);
			}
			else sceneRoots.Add(g);
			byPath[path] = g;
			return g;
		}

		// A field or settable property of the component (private ones too), else of its GameObject (layer, tag).
		void SetField(Component target, string key, string value, Dictionary<string, GameObject> byPath, Line line)
		{
			try
			{
				if (!TrySet(target, key, value, byPath, line) && !TrySet(target.gameObject, key, value, byPath, line))
					Debug.LogError(Where(line) + target.GetType().Name + " has no field '" + key + "'");
			}
			catch (Exception e)
			{
				Debug.LogError(Where(line) + "cannot set " + target.GetType().Name + "." + key + "=" + value + ": " + e.Message);
			}
		}

		bool TrySet(object target, string key, string value, Dictionary<string, GameObject> byPath, Line line)
		{
			const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(key, flags);
				if (f != null) { f.SetValue(target, Convert(value, f.FieldType, byPath, line)); return true; }
				PropertyInfo p = t.GetProperty(key, flags);
				if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, byPath, line)); return true; }
			}
			return false;
		}

		object Convert(string v, Type t, Dictionary<string, GameObject> byPath, Line line)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (t == typeof(string)) return v;
			if (v == "null" && !t.IsValueType) return null;
			if (t.IsEnum) return Enum.Parse(t, v, true);
			if (t == typeof(bool)) return v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase);
			if (t.IsPrimitive) return System.Convert.ChangeType(v, t, inv);
			if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color) || t == typeof(Quaternion) || t == typeof(Rect))
			{
				float[] n = Array.ConvertAll(v.Split(','), s => float.Parse(s, inv));
				float At(int i, float d) => i < n.Length ? n[i] : d;
				if (t == typeof(Vector2)) return new Vector2(At(0, 0), At(1, 0));
				if (t == typeof(Vector3)) return new Vector3(At(0, 0), At(1, 0), At(2, 0));
				if (t == typeof(Vector4)) return new Vector4(At(0, 0), At(1, 0), At(2, 0), At(3, 0));
				if (t == typeof(Color)) return new Color(At(0, 0), At(1, 0), At(2, 0), At(3, 1));
				if (t == typeof(Rect)) return new Rect(At(0, 0), At(1, 0), At(2, 0), At(3, 0));
				return Quaternion.Euler(At(0, 0), At(1, 0), At(2, 0));
			}
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				GameObject g;
				if (!byPath.TryGetValue(Normalize(v), out g) && (g = Engine.LoadResource(v)) == null)
					throw new ArgumentException("no object '" + v + "' in this file or under Resources");
				return t == typeof(GameObject) ? (object)g : g.GetComponent(t) ?? throw new ArgumentException("'" + v + "' has no " + t.Name);
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				// Any other Object type, such as a texture, becomes a new empty object carrying
				// only the written name, unlike Unity, where such a field references the real
				// asset.
				Object o = (Object)Activator.CreateInstance(t, true);
				o.name = v;
				return o;
			}
			Type element = t.IsArray ? t.GetElementType()
				: t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
			if (element != null)
			{
				string[] items = v.Length == 0 ? new string[0] : v.Split(',');
				IList list = t.IsArray ? (IList)Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < items.Length; i++)
				{
					object item = Convert(items[i], element, byPath, line);
					if (t.IsArray) list[i] = item; else list.Add(item);
				}
				return list;
			}
			throw new ArgumentException("cannot convert to " + t.Name);
		}
	}

	/// <summary>
	/// Only prefab files load here: Resources.Load reads a text file and gives an inactive
	/// GameObject template, whereas Unity loads any asset type, such as textures or audio clips,
	/// from Resources folders.
	/// </summary>
	public static class Resources
	{
		/// <summary>The template in Assets/Resources/PATH.txt (inactive, outside any scene), or null.</summary>
		public static Object Load(string path) => Engine.LoadResource(path);
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) => Engine.QueueLoad(name, null);

		/// <summary>Loads at the end of the frame; progress reads 0.9 until then, 1 and isDone after.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			// Progress is fixed at 0.9 until the frame's queued loads run, unlike Unity, where
			// progress rises as the load proceeds.
			AsyncOperation op = new AsyncOperation { progress = 0.9f };
			Engine.QueueLoad(name, op);
			return op;
		}

		public static string persistentDataPath
		{
			get
			{
				// Unity gives a per-platform application folder; here the path comes from
				// GAME_DATA_PATH, else a save folder under the working directory, and is created
				// on every read.
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "save");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
