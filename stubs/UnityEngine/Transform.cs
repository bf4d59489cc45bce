// Stand-in for the Unity engine (UnityEngine): only what the game's scripts use; see DESIGN.md.
// Transform: the hierarchy. Positions are plain sums (world = parent world + local); rotations
// compose as quaternions; scale is local only.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the transform tree, moving a transform between the engine's roots and a parent's
	/// children on reparenting, and derives world pose from the parent chain.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentT;
			set => SetParent(value, true);
		}

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT) return;
			for (Transform t = p; t != null; t = t.parentT) if (t == this) return; // no cycles
			Vector3 pos = position; Quaternion rot = rotation;
			bool before = go.activeInHierarchy;
			if (parentT != null) parentT.children.Remove(this);
			else Engine.RemoveRoot(go);
			parentT = p;
			if (p != null) p.children.Add(this);
			else if (!go.offStage) Engine.AddRoot(go);
			if (worldPositionStays) { position = pos; rotation = rot; }
			Engine.ActivationChanged(go, before);
		}

		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }

		public Vector3 position
		{
			// World position is the parent's world position plus local position, so a parent's
			// rotation and scale never move a child, unlike Unity, which applies both.
			get => parentT == null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT == null ? value : value - parentT.position;
		}
		public Quaternion rotation
		{
			get => parentT == null ? localRotation : parentT.rotation * localRotation;
			set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>'/'-separated path below this transform; null when any step is missing.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children)
					if (!c.destroyed && c.go.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) => Find(path);

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
