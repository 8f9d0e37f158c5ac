// Stand-in for UnityEngine.Transform: hierarchy and plain values (world position = parent's position + local).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> m_listChild = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount { get { return m_listChild.Count; } }
		public Transform GetChild(int index) { return m_listChild[index]; }
		public IEnumerator GetEnumerator() { return m_listChild.ToArray().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_parent)
				return;
			Vector3 vPos = position;
			Quaternion qRot = rotation;
			if (m_parent != null)
				m_parent.m_listChild.Remove(this);
			m_parent = p;
			if (p != null)
				p.m_listChild.Add(this);
			if (worldPositionStays)
			{
				position = vPos;
				rotation = qRot;
			}
			Engine.Sync(m_go);
		}

		public Vector3 position
		{
			// Parent rotation and scale are not applied here; Unity rotates and scales
			// localPosition by them before adding the parent's position.
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Inverse(m_parent.rotation) * value; }
		}
		static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// name or path "a/b/c" of descendants, inactive ones too (as Unity does).
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string strName in path.Split('/'))
			{
				t = t.m_listChild.Find(c => c.name == strName);
				if (t == null)
					return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}
}
