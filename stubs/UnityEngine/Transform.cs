// Stand-in for the Unity engine (UnityEngine): Transform (hierarchy, local and world pose). Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos, scale = Vector3.one;
		Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = Norm(value); } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		internal Vector3 lossyScale { get { return parentT == null ? scale : Mul(parentT.lossyScale, scale); } }
		internal Transform root { get { return parentT == null ? this : parentT.root; } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.rotation * Mul(parentT.lossyScale, localPos) + parentT.position; }
			set { localPos = parentT == null ? value : Div(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? Norm(value) : Quaternion.Inverse(parentT.rotation) * Norm(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// setting the parent keeps the world pose
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (Dead(value)) value = null;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (parentT != null) parentT.children.Add(this);
				position = p;
				rotation = r;
				scale = parentT == null ? s : Div(s, parentT.lossyScale);
			}
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { Turn(Quaternion.Euler(eulerAngles), relativeTo); }
		public void Rotate(Vector3 axis, float angle) { Turn(Quaternion.AngleAxis(angle, axis), Space.Self); }
		public void RotateAroundLocal(Vector3 axis, float angle) { Rotate(axis, angle * Mathf.Rad2Deg); }

		void Turn(Quaternion q, Space relativeTo)
		{
			if (relativeTo == Space.Self) localRotation = localRot * q;
			else rotation = q * rotation;
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.FindChild(part)) == null) return null;
			return t;
		}

		static Quaternion Norm(Quaternion q)
		{
			float m = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m < 1e-6f ? Quaternion.identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }
	}
}
