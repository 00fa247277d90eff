// Stand-in for the Unity engine (not Unity's code): the transform hierarchy and its math.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentT;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentT; }
			set { SetParent (value, true); }
		}

		void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentT != null)
				parentT.children.Remove (this);
			var before = Engine.ActiveStates (gameObject);
			parentT = p;
			if (p != null)
				p.children.Add (this);
			// Only world position and rotation are kept. Unity's parent setter also keeps the
			// world scale by changing localScale, which this stub leaves as it was.
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
			Engine.ActiveChanged (before);
		}

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		public int childCount { get { return children.Count; } }

		public int GetChildCount ()
		{
			return children.Count;
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string n)
		{
			return children.FirstOrDefault (c => c.name == n);
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.TransformPoint (localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 lossyScale {
			get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = localRotation * Vector3.Scale (localScale, p) + localPosition;
			return parentT == null ? local : parentT.TransformPoint (local);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			if (parentT != null)
				p = parentT.InverseTransformPoint (p);
			p = Quaternion.Inverse (localRotation) * (p - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 TransformDirection (Vector3 d)
		{
			return rotation * d;
		}

		public void Translate (Vector3 translation)
		{
			position += TransformDirection (translation);
		}

		public void Rotate (Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler (eulers);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

	}
}
