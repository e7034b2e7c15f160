// Stand-in for the Unity 4 engine (UnityEngine): Transform, the hierarchy with local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting parent keeps the world position, rotation and scale, as Unity 4 does.
		public Transform parent { get { return p; } set { SetParent(value, true); } }
		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			if (p == (object)parent) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (!(p is null)) p.kids.Remove(this);
			p = parent;
			if (!(p is null)) p.kids.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p is null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			Host.Refresh(gameObject);
		}
		public Transform root { get { return p is null ? this : p.root; } }
		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		/// <summary>
		/// Enumerates a copy of the child list, so a child reparented during a foreach is still
		/// visited, unlike Unity, whose enumerator reads the live child list by index.
		/// </summary>
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }
		internal List<Transform> Subtree() { List<Transform> l = new List<Transform> { this }; for (int i = 0; i < l.Count; i++) l.AddRange(l[i].kids); return l; }

		// A name or a "a/b/c" path below this transform; null when absent.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.kids.Find(k => k.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public Vector3 position
		{
			get { return p is null ? localPosition : p.TransformPoint(localPosition); }
			set { localPosition = p is null ? value : p.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return p is null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value; }
		}
		public Vector3 lossyScale { get { return p is null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, point);
			return p is null ? v : p.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 v = Quaternion.Inverse(localRotation) * ((p is null ? point : p.InverseTransformPoint(point)) - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) { position += relativeTo == Space.Self ? TransformDirection(translation) : translation; }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
