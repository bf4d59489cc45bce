// Stand-in for the Unity engine (UnityEngine): only what the game's scripts use; see DESIGN.md.
// The rest of the engine, plain: animation, sound, particles, navigation, cameras, physics,
// input, screen, materials and GUI. They record what they are told; where a result comes back
// (a ray hit, an agent arriving) they use boxes and straight lines.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Keeps its parameters (a trigger, once set, reads as a true bool). No states run.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
	}

	public class AudioClip : Object { }

	/// <summary>Records what it plays; a clip "plays" until Stop (there is no sound).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip oneShot) => lastOneShot = oneShot;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Simulate(float t, bool withChildren, bool restart) { }
	}

	/// <summary>Walks straight to its destination at <see cref="speed"/> units per (scaled) second while enabled.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasTarget;
		public float speed = 3.5f;
		public Vector3 destination
		{
			get => hasTarget ? target : transform.position;
			set { target = value; hasTarget = true; }
		}
		internal override void EngineUpdate()
		{
			if (!hasTarget) return;
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			if (transform.position == target) hasTarget = false;
		}
	}

	/// <summary>Screen pixels map one to one onto the camera's x/y plane around its position, looking along +z.</summary>
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 p) =>
			new Ray(transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, 0), Vector3.forward);
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 d = w - transform.position;
			return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) =>
			transform.position + new Vector3(s.x - Screen.width / 2f, s.y - Screen.height / 2f, s.z);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	/// <summary>Rays against the axis-aligned boxes of enabled BoxColliders on active objects (position + center, size).</summary>
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			float best = float.PositiveInfinity;
			foreach (GameObject root in Engine.Roots)
				foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>(false))
				{
					if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
					Vector3 c = box.transform.position + box.center, h = box.size * 0.5f;
					if (Hit(ray, c - h, c + h, out float d) && d <= maxDistance && d < best)
					{
						best = d;
						hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = box };
					}
				}
			return hitInfo.collider != null;
		}

		/// <summary>The enabled BoxColliders on active objects whose box comes within radius of position.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject root in Engine.Roots)
				foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>(false))
				{
					Vector3 c = box.transform.position + box.center, h = box.size * 0.5f;
					Vector3 nearest = new Vector3(Mathf.Clamp(position.x, c.x - h.x, c.x + h.x), Mathf.Clamp(position.y, c.y - h.y, c.y + h.y), Mathf.Clamp(position.z, c.z - h.z, c.z + h.z));
					if (box.enabled && Vector3.Distance(nearest, position) <= radius) found.Add(box);
				}
			return found.ToArray();
		}

		static bool Hit(Ray r, Vector3 min, Vector3 max, out float distance)
		{
			float enter = 0f, exit = float.PositiveInfinity;
			distance = 0;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > enter) enter = t1;
				if (t2 < exit) exit = t2;
				if (enter > exit) return false;
			}
			distance = enter;
			return true;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>No touches unless a test sets <see cref="touches"/>.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>One finger put down at from, moved in a straight line to to over the given frames, and lifted: one touch phase a frame.</summary>
		public static void Drag(Vector2 from, Vector2 to, int frames)
		{
			for (int i = 0; i <= frames + 1; i++)
			{
				float t = Mathf.Clamp01((float)i / frames);
				Vector2 p = new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
				touches = new[] { new Touch { position = p, phase = i == 0 ? TouchPhase.Began : i > frames ? TouchPhase.Ended : TouchPhase.Moved } };
				Engine.RunFrames(1);
			}
			touches = new Touch[0];
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout;
	}

	public class Shader : Object
	{
		public static void SetGlobalFloat(string name, float value) { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions.TryGetValue(index, out Vector3 p) ? p : Vector3.zero;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	/// <summary>The listener's master volume: 0 silences every source, 1 is full.</summary>
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}
