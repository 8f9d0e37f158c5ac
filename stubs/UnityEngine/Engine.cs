// Stand-in for Unity's player loop (no Unity counterpart): frames, lifecycle calls, coroutines, destroys, scene registry.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static string UIRootTag = "UICamera";
		/// <summary>
		/// Every exception caught from game code is also kept here, in order, until Reset clears
		/// it, besides being logged as Unity does.
		/// </summary>
		public static readonly List<Exception> exceptions = new List<Exception>();

		internal static List<GameObject> s_listObjects = new List<GameObject>();
		internal static List<Object> s_listDestroy = new List<Object>();
		internal static List<KeyValuePair<float, Object>> s_listTimedDestroy = new List<KeyValuePair<float, Object>>();
		internal static List<AsyncOperation> s_listAsync = new List<AsyncOperation>();
		internal static int s_iPrefabDepth, s_iSyncHold;
		internal static string s_strScene = "", s_strPendingScene;
		internal static List<string> s_listSceneNames = new List<string>();
		static Dictionary<string, Action> s_dicScene = new Dictionary<string, Action>();
		static List<Coroutine> s_listCoroutine = new List<Coroutine>();
		static ConcurrentQueue<Action> s_queuePost = new ConcurrentQueue<Action>();
		static Dictionary<string, MethodInfo> s_dicMethod = new Dictionary<string, MethodInfo>();

		public static void RegisterScene(string name, Action build)
		{
			s_dicScene[name] = build;
			if (!s_listSceneNames.Contains(name))
				s_listSceneNames.Add(name);
		}
		public static void Post(Action action) { s_queuePost.Enqueue(action); }
		// The app going to the background (true) and coming back (false), as the device reports it.
		public static void Pause(bool bPause) { Broadcast("OnApplicationPause", bPause); }

		public static void Reset()
		{
			foreach (GameObject go in s_listObjects.ToArray())
				if (go.transform.m_parent == null)
					DestroyNow(go);
			s_listObjects.Clear();
			s_listDestroy.Clear();
			s_listTimedDestroy.Clear();
			s_listAsync.Clear();
			s_listCoroutine.Clear();
			s_queuePost = new ConcurrentQueue<Action>();
			s_strScene = "";
			s_strPendingScene = null;
			s_iPrefabDepth = s_iSyncHold = 0;
			Time.Reset();
			Input.Reset();
			Resources.s_dicCache.Clear();
			Application.isQuitting = false;
			exceptions.Clear();
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; ++i)
				Frame();
		}
		public static void RunFor(float seconds)
		{
			float fEnd = Time.unscaledTime + seconds;
			while (Time.unscaledTime < fEnd - FrameTime * 0.5f)
				Frame();
		}
		// Frames run at most 10 times faster than real time here, so replies from sockets and WWW reads can arrive.
		public static bool RunUntil(Func<bool> cond, float maxSeconds = 30f)
		{
			float fStart = Time.unscaledTime;
			System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
			while (!cond())
			{
				if (Time.unscaledTime - fStart >= maxSeconds)
					return false;
				double fAhead = (Time.unscaledTime - fStart) / 10.0 - sw.Elapsed.TotalSeconds;
				if (fAhead > 0.0)
					System.Threading.Thread.Sleep(TimeSpan.FromSeconds(fAhead));
				Frame();
			}
			return true;
		}

		/// <summary>
		/// A frame calls only Start, Update and LateUpdate on behaviours; there is no FixedUpdate
		/// step and nothing is rendered.
		/// </summary>
		static void Frame()
		{
			Time.Advance(FrameTime);
			Input.BeginFrame();
			Action action;
			while (s_queuePost.TryDequeue(out action))
				Run(action);
			foreach (KeyValuePair<float, Object> pair in s_listTimedDestroy.ToArray())
				if (pair.Key <= Time.time)
				{
					s_listTimedDestroy.Remove(pair);
					Object.Destroy(pair.Value);
				}
			List<MonoBehaviour> list = Behaviours();
			foreach (MonoBehaviour mb in list)
				if (mb.m_bOnEnabled && !mb.m_bDestroyed && !mb.m_bStarted)
				{
					mb.m_bStarted = true;
					Invoke(mb, "Start");
				}
			foreach (MonoBehaviour mb in list)
				if (mb.m_bOnEnabled && !mb.m_bDestroyed && mb.m_bStarted)
					Invoke(mb, "Update");
			RunCoroutines(false);
			foreach (MonoBehaviour mb in list)
				if (mb.m_bOnEnabled && !mb.m_bDestroyed && mb.m_bStarted)
					Invoke(mb, "LateUpdate");
			RunCoroutines(true);
			while (s_listDestroy.Count > 0)
			{
				Object[] arr = s_listDestroy.ToArray();
				s_listDestroy.Clear();
				foreach (Object o in arr)
					DestroyNow(o);
			}
			foreach (AsyncOperation op in s_listAsync.ToArray())
				op.Tick();
			if (s_strPendingScene != null)
			{
				string strScene = s_strPendingScene;
				s_strPendingScene = null;
				LoadSceneNow(strScene);
			}
		}

		internal static void LoadSceneNow(string name)
		{
			foreach (GameObject go in s_listObjects.ToArray())
				if (go.transform.m_parent == null && !go.m_bDontDestroy && !go.m_bDestroyed)
					DestroyNow(go);
			s_strScene = name;
			// Each loaded scene begins with an object named UI Root carrying UIRootTag, which has
			// no Unity counterpart; the scene's build action runs after it.
			new GameObject("UI Root").tag = UIRootTag;
			Action build;
			// A name never registered still replaces the scene: the old roots are destroyed and
			// the scene name switches with only an error logged, while Unity keeps the current
			// scene when a load fails; OnLevelWasLoaded then gets index -1.
			if (s_dicScene.TryGetValue(name, out build))
				Run(build);
			else
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			Broadcast("OnLevelWasLoaded", s_listSceneNames.IndexOf(name));
		}
		internal static void Broadcast(string name, object value)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_bOnEnabled)
					Call(mb, name, value);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_listObjects.ToArray())
				if (!go.m_bDestroyed && go.activeInHierarchy && !go.transform.root.m_go.m_bPrefab)
					foreach (Component c in go.m_listComp)
						if (c is MonoBehaviour)
							list.Add((MonoBehaviour)c);
			return list;
		}

		// Brings Awake/OnEnable/OnDisable of the behaviours under go (or only c) in line with their active and enabled state.
		internal static void Sync(GameObject go, Component c = null)
		{
			if (s_iSyncHold > 0 || go.m_bDestroyed || go.transform.root.m_go.m_bPrefab)
				return;
			if (c != null)
			{
				SyncOne(c as MonoBehaviour);
				return;
			}
			foreach (Component comp in go.m_listComp.ToArray())
				SyncOne(comp as MonoBehaviour);
			foreach (Transform t in go.transform.m_listChild.ToArray())
				Sync(t.m_go);
		}
		static void SyncOne(MonoBehaviour mb)
		{
			if ((object)mb == null || mb.m_bDestroyed)
				return;
			bool bActive = mb.m_go.activeInHierarchy;
			if (bActive && !mb.m_bAwoken)
			{
				mb.m_bAwoken = true;
				Invoke(mb, "Awake");
				if (mb.m_bDestroyed)
					return;
				bActive = mb.m_go.activeInHierarchy;
			}
			bool bWant = bActive && mb.enabled;
			if (bWant != mb.m_bOnEnabled)
			{
				mb.m_bOnEnabled = bWant;
				Invoke(mb, bWant ? "OnEnable" : "OnDisable");
			}
			if (!bActive)
				StopCoroutines(mb, null);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null)
				return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				List<GameObject> list = new List<GameObject>();
				Subtree(go.transform, list);
				foreach (GameObject g in list)
					foreach (Component c in g.m_listComp.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).m_bOnEnabled)
						{
							((MonoBehaviour)c).m_bOnEnabled = false;
							Invoke((MonoBehaviour)c, "OnDisable");
						}
				foreach (GameObject g in list)
				{
					foreach (Component c in g.m_listComp.ToArray())
						DestroyComponent(c);
					g.m_bDestroyed = true;
					s_listObjects.Remove(g);
				}
				if (go.transform.m_parent != null)
					go.transform.m_parent.m_listChild.Remove(go.transform);
			}
			else if (o is Transform)
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component)
			{
				Component c = (Component)o;
				if (c is MonoBehaviour && ((MonoBehaviour)c).m_bOnEnabled)
				{
					((MonoBehaviour)c).m_bOnEnabled = false;
					Invoke((MonoBehaviour)c, "OnDisable");
				}
				DestroyComponent(c);
				c.m_go.m_listComp.Remove(c);
			}
			else
				o.m_bDestroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				StopCoroutines(mb, null);
				if (mb.m_bAwoken && !mb.m_bDestroyed)
					Invoke(mb, "OnDestroy");
			}
			c.m_bDestroyed = true;
		}
		static void Subtree(Transform t, List<GameObject> list)
		{
			list.Add(t.m_go);
			foreach (Transform child in t.m_listChild)
				Subtree(child, list);
		}

		// Instantiate: copies the tree, its components' serialized fields, and remaps references inside the tree.
		internal static Object Clone(Object original, Transform parent, bool bWorldStays, Action<Transform> place)
		{
			if ((object)original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject goSrc = original is Component ? ((Component)original).m_go : original as GameObject;
			if (goSrc == null)
			{
				// Objects that are neither GameObjects nor components are copied shallowly, so
				// reference fields such as a Material's property table stay shared with the
				// original, whereas Unity's copy is independent.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.m_iID = new Object().m_iID;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			int iPrefabDepth = s_iPrefabDepth;
			s_iPrefabDepth = 0;
			++s_iSyncHold;
			GameObject goNew;
			try
			{
				goNew = CopyTree(goSrc.transform, map).m_go;
				goNew.name = goSrc.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform))
						CopyFields((Component)pair.Key, (Component)pair.Value, map);
				if (parent != null)
					goNew.transform.SetParent(parent, bWorldStays);
				if (place != null)
					place(goNew.transform);
			}
			finally
			{
				--s_iSyncHold;
				s_iPrefabDepth = iPrefabDepth;
			}
			Sync(goNew);
			return original is GameObject ? goNew : map[original];
		}
		static Transform CopyTree(Transform src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.m_go.name);
			go.tag = src.m_go.tag;
			go.layer = src.m_go.layer;
			go.m_bActive = src.m_go.m_bActive;
			Transform t = go.transform;
			t.localPosition = src.localPosition;
			t.localRotation = src.localRotation;
			t.localScale = src.localScale;
			map[src] = t;
			map[src.m_go] = go;
			foreach (Component c in src.m_go.m_listComp)
				if (!(c is Transform) && !c.m_bDestroyed)
				{
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.m_go = go;
					go.m_listComp.Add(n);
					map[c] = n;
				}
			foreach (Transform child in src.m_listChild)
			{
				Transform ct = CopyTree(child, map);
				ct.m_parent = t;
				t.m_listChild.Add(ct);
			}
			return t;
		}
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour)
				((Behaviour)dst).m_bEnabled = ((Behaviour)src).m_bEnabled;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(f, t.Assembly == typeof(Engine).Assembly))
						f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}
		// Unity copies serialized fields only; the stand-ins' own fields all count as serialized state.
		static bool IsSerialized(FieldInfo f, bool bStandIn)
		{
			if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
				return false;
			return bStandIn || (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerializableType(f.FieldType);
		}
		static bool SerializableType(Type t)
		{
			if (t.IsArray)
				return SerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return SerializableType(t.GetGenericArguments()[0]);
			// Any struct passes, as do arrays and lists nested to any depth or with several
			// dimensions; Unity skips game structs without [Serializable] and doesn't serialize
			// nested or multi-dimensional arrays and lists.
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.IsClass && t.IsSerializable && !typeof(IDictionary).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);
		}
		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if ((object)o != null)
			{
				Object r;
				return map.TryGetValue(o, out r) ? r : v;
			}
			Array a = v as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; ++i)
					n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in (IList)v)
					n.Add(CopyValue(x, map));
				return n;
			}
			// a serializable class of the game or the stand-ins is copied by value, the references in it remapped
			Type tv = v == null ? null : v.GetType();
			// All fields of such an object are copied, private ones included, and a null field
			// stays null; Unity copies only serialized fields and fills a null field of a
			// serializable class with a new instance.
			if (tv != null && tv.IsClass && tv.IsSerializable && tv.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(tv))
			{
				object n = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				foreach (FieldInfo f in tv.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(n, CopyValue(f.GetValue(n), map));
				return n;
			}
			return v;
		}

		internal static IEnumerable<Type> RequiredTypes(RequireComponent attr)
		{
			foreach (FieldInfo f in typeof(RequireComponent).GetFields())
				if (f.FieldType == typeof(Type) && f.GetValue(attr) != null)
					yield return (Type)f.GetValue(attr);
		}

		static MethodInfo Method(Type type, string name, Type arg = null)
		{
			string key = type.FullName + ":" + name + ":" + arg;
			MethodInfo m;
			if (s_dicMethod.TryGetValue(key, out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, arg == null ? Type.EmptyTypes : new Type[] { arg }, null);
			s_dicMethod[key] = m;
			return m;
		}
		// A lifecycle message; an IEnumerator result (IEnumerator Start()) runs as a coroutine.
		static void Invoke(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null)
				return;
			object r = Run(() => m.Invoke(mb, null));
			if (r is IEnumerator)
				StartCoroutine(mb, (IEnumerator)r);
		}
		internal static object Call(MonoBehaviour mb, string name, object value)
		{
			// With a non-null value only one-parameter methods of that name are called, the last
			// one found winning; Unity also calls a parameterless method and drops the value, so a
			// parameterless OnApplicationPause runs there but not here.
			MethodInfo m = value == null ? Method(mb.GetType(), name) : null;
			if (m == null)
				foreach (MethodInfo mi in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (mi.Name == name && mi.GetParameters().Length == 1)
						m = mi;
			if (m == null)
				return null;
			return Run(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { value }));
		}
		// Like Unity: an exception in game code is logged and the frame goes on.
		static object Run(Func<object> f)
		{
			try
			{
				return f();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				exceptions.Add(e);
				Debug.LogException(e);
				return null;
			}
		}
		static void Run(Action a) { Run(() => { a(); return null; }); }

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null)
				return null;
			if (!mb.m_go.activeInHierarchy || mb.m_bDestroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_owner = mb;
			co.m_root = routine;
			co.m_stack.Push(routine);
			s_listCoroutine.Add(co);
			Resume(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb, object key)
		{
			foreach (Coroutine co in s_listCoroutine.ToArray())
				if (ReferenceEquals(co.m_owner, mb) && (key == null || key == co || key == co.m_root))
					Finish(co);
		}
		static void Finish(Coroutine co)
		{
			co.m_bDone = true;
			s_listCoroutine.Remove(co);
		}
		static void Resume(Coroutine co)
		{
			while (!co.m_bDone)
			{
				IEnumerator e = co.m_stack.Peek();
				object r = Run(() => e.MoveNext() ? (object)true : false);
				if (co.m_bDone)
					return;
				if (!(r is bool))
				{
					Finish(co);
					return;
				}
				if (!(bool)r)
				{
					co.m_stack.Pop();
					if (co.m_stack.Count == 0)
						Finish(co);
					continue;
				}
				object y = e.Current;
				if (y is IEnumerator && !(y is CustomYieldInstruction))
				{
					co.m_stack.Push((IEnumerator)y);
					continue;
				}
				co.m_wait = y;
				co.m_iFrame = Time.frameCount;
				if (y is WaitForSeconds)
					co.m_fUntil = Time.time + ((WaitForSeconds)y).m_fSeconds;
				return;
			}
		}
		static void RunCoroutines(bool bEndOfFrame)
		{
			foreach (Coroutine co in s_listCoroutine.ToArray())
			{
				if (co.m_bDone)
					continue;
				if (co.m_owner.m_bDestroyed || !co.m_owner.m_go.activeInHierarchy)
				{
					Finish(co);
					continue;
				}
				if (Ready(co, bEndOfFrame))
					Resume(co);
			}
		}
		static bool Ready(Coroutine co, bool bEndOfFrame)
		{
			object w = co.m_wait;
			if (w is WaitForEndOfFrame)
				return bEndOfFrame;
			if (bEndOfFrame || Time.frameCount <= co.m_iFrame)
				return false;
			if (w is WaitForSeconds)
				return Time.time >= co.m_fUntil;
			if (w is CustomYieldInstruction)
				return !((CustomYieldInstruction)w).keepWaiting;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			if (w is Coroutine)
				return ((Coroutine)w).m_bDone;
			return true;
		}
	}
}
