// Stand-in for UnityEngine.GameObject: components, tag/layer, active flags, Find*.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_listComp = new List<Component>();
		internal bool m_bActive = true;
		internal bool m_bPrefab;
		internal bool m_bDontDestroy;
		Transform m_transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			m_strName = name;
			m_bPrefab = Engine.s_iPrefabDepth > 0;
			m_transform = new Transform();
			m_transform.m_go = this;
			m_listComp.Add(m_transform);
			if (!m_bPrefab)
				Engine.s_listObjects.Add(this);
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform { get { return m_transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_bActive; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; t != null; t = t.m_parent)
					if (!t.m_go.m_bActive)
						return false;
				return !m_bDestroyed;
			}
		}
		/// <summary>
		/// An undefined tag here simply compares unequal, while Unity reports an error when asked
		/// to compare against a tag that is not defined.
		/// </summary>
		public bool CompareTag(string strTag) { return tag == strTag; }

		public void SetActive(bool value)
		{
			if (m_bActive == value)
				return;
			m_bActive = value;
			Engine.Sync(this);
		}

		public Component AddComponent(Type type)
		{
			if (type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type))
			{
				Debug.LogError("AddComponent: cannot add " + type);
				return null;
			}
			foreach (object o in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type tReq in Engine.RequiredTypes((RequireComponent)o))
					if (GetComponent(tReq) == null)
						AddComponent(tReq);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_go = this;
			m_listComp.Add(c);
			Engine.Sync(this, c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_listComp)
				if (type.IsInstanceOfType(c) && !c.m_bDestroyed)
					return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_listComp)
				if (c.GetType().Name == type && !c.m_bDestroyed)
					return c;
			return null;
		}
		public Component[] GetComponents(Type type) { return Collect(type, false, false, false).ToArray(); }
		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false)
		{
			List<Component> list = Collect(type, true, false, includeInactive);
			return list.Count > 0 ? list[0] : null;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return Collect(type, true, false, includeInactive).ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
		public Component GetComponentInParent(Type type, bool includeInactive = false)
		{
			List<Component> list = Collect(type, false, true, includeInactive);
			return list.Count > 0 ? list[0] : null;
		}
		public T GetComponentInParent<T>(bool includeInactive = false) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }

		List<Component> Collect(Type type, bool bChildren, bool bParents, bool bInactive)
		{
			List<Component> list = new List<Component>();
			Collect(m_transform, type, bChildren, bParents, bInactive, list);
			return list;
		}
		static void Collect(Transform t, Type type, bool bChildren, bool bParents, bool bInactive, List<Component> list)
		{
			if (bInactive || !(bChildren || bParents) || t.m_go.activeInHierarchy)
				foreach (Component c in t.m_go.m_listComp)
					if (type.IsInstanceOfType(c) && !c.m_bDestroyed)
						list.Add(c);
			if (bChildren)
				foreach (Transform child in t.m_listChild.ToArray())
					Collect(child, type, true, false, bInactive, list);
			if (bParents && t.m_parent != null)
				Collect(t.m_parent, type, false, true, bInactive, list);
		}

		/// <summary>
		/// The options argument is ignored in this stub, so a message that no component receives
		/// raises nothing, unlike Unity, where RequireReceiver reports an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Component c in m_listComp.ToArray())
				if (c is MonoBehaviour)
					Engine.Call((MonoBehaviour)c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			name = name.TrimStart('/');
			int i = name.IndexOf('/');
			foreach (GameObject go in Engine.s_listObjects)
			{
				if (!go.activeInHierarchy)
					continue;
				if (i < 0 && go.name == name)
					return go;
				if (i > 0 && go.transform.parent == null && go.name == name.Substring(0, i) && go.transform.Find(name.Substring(i + 1)) != null)
					return go.transform.Find(name.Substring(i + 1)).gameObject;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] arr = FindGameObjectsWithTag(tag);
			return arr.Length > 0 ? arr[0] : null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, while Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.s_listObjects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
