// Stand-in for UnityEngine.Resources and TextAsset: tables from <ResourceRoot>/Resources, blank placeholder prefabs otherwise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static partial class Engine
	{
		const int iPlaceholderDepth = 4;
		static string s_strResourceRoot;
		static Dictionary<string, Type> s_dicBehaviour = new Dictionary<string, Type>();

		// The folder holding Resources/ (a Resources folder itself is accepted too).
		public static string ResourceRoot
		{
			get
			{
				for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); s_strResourceRoot == null && d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Resources")))
						s_strResourceRoot = d.FullName;
				return s_strResourceRoot ?? AppContext.BaseDirectory;
			}
			set { s_strResourceRoot = value; }
		}
		static string ResourceDir
		{
			get { string s = Path.Combine(ResourceRoot, "Resources"); return Directory.Exists(s) ? s : ResourceRoot; }
		}

		// One load path for Resources.Load and the game's asset bundle loads; the same name gives the same asset.
		public static Object LoadAsset(Type type, string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			type = type ?? typeof(Object);
			Object o;
			if (Resources.s_dicCache.TryGetValue(name, out o) && o != null)
			{
				if (type.IsInstanceOfType(o))
					return o;
				if (o is GameObject && typeof(Component).IsAssignableFrom(type) && ((GameObject)o).GetComponent(type) != null)
					return ((GameObject)o).GetComponent(type);
			}
			// Unity's Resources.Load gives null when nothing exists at the path; here a
			// GameObject, Component or constructible Object type gets a made-up placeholder
			// instead, so a misspelled name still loads something for those types.
			o = MakeAsset(type, name);
			if (o != null)
				Resources.s_dicCache[name] = o is Component ? ((Component)o).gameObject : o;
			return o;
		}
		static Object MakeAsset(Type type, string name)
		{
			string strName = name.Substring(name.LastIndexOf('/') + 1);
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				// Only .json, .txt and .bytes files count; Unity also loads other text extensions
				// such as .csv, .xml and .html as TextAssets.
				foreach (string ext in new string[] { ".json", ".txt", ".bytes" })
					if (File.Exists(Path.Combine(ResourceDir, name + ext)))
						return new TextAsset(File.ReadAllBytes(Path.Combine(ResourceDir, name + ext))) { name = strName };
				if (type == typeof(TextAsset))
					return null;
			}
			bool bComp = typeof(Component).IsAssignableFrom(type);
			if (type == typeof(Object) || type == typeof(GameObject) || bComp)
			{
				Type tComp = bComp && !type.IsAbstract && type != typeof(Transform) ? type : FindBehaviour(strName);
				GameObject go = MakePlaceholder(strName, tComp, 0);
				return bComp ? go.GetComponent(type) : go;
			}
			if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
			{
				Object o = (Object)Activator.CreateInstance(type);
				o.name = strName;
				return o;
			}
			return null;
		}
		static Type FindBehaviour(string name)
		{
			Type t;
			if (s_dicBehaviour.TryGetValue(name, out t))
				return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type tt in types)
					if (tt != null && tt.Name == name && typeof(MonoBehaviour).IsAssignableFrom(tt) && !tt.IsAbstract && !tt.ContainsGenericParameters)
						t = tt;
			}
			return s_dicBehaviour[name] = t;
		}

		// A prefab stand-in: not in the scene until instantiated; inspector fields wired to child placeholders.
		static GameObject MakePlaceholder(string name, Type tComp, int iDepth)
		{
			++s_iPrefabDepth;
			try
			{
				GameObject go = new GameObject(name);
				if (tComp != null)
					Fill(go.AddComponent(tComp), iDepth);
				return go;
			}
			finally
			{
				--s_iPrefabDepth;
			}
		}
		static void Fill(Component c, int iDepth)
		{
			if ((object)c == null || c.GetType().Assembly == typeof(Engine).Assembly)
				return;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(HideInInspector), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						continue;
					Type ft = f.FieldType;
					object v = f.GetValue(c);
					if (v != null && !(v is Object && (Object)v == null))
						continue;
					if (ft == typeof(GameObject) || ft == typeof(Transform))
					{
						GameObject go = Child(c, f.Name, null, iDepth);
						f.SetValue(c, ft == typeof(GameObject) ? (object)go : go.transform);
					}
					else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && iDepth < iPlaceholderDepth)
						f.SetValue(c, Child(c, f.Name, ft, iDepth + 1).GetComponent(ft));
					else if (ft.IsArray)
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft == typeof(string))
						f.SetValue(c, "");
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}
		static GameObject Child(Component owner, string name, Type tComp, int iDepth)
		{
			GameObject go = MakePlaceholder(name, tComp, iDepth);
			go.transform.SetParent(owner.transform, false);
			return go;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> s_dicCache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Engine.LoadAsset(typeof(Object), path); }
		public static Object Load(string path, Type systemTypeInstance) { return Engine.LoadAsset(systemTypeInstance, path); }
		public static T Load<T>(string path) where T : Object { return Engine.LoadAsset(typeof(T), path) as T; }
		/// <summary>
		/// Neither unload call frees anything and the cache keeps every loaded asset; Unity's
		/// versions release unused assets or the given one.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return AsyncOperation.Done(); }
		public static void UnloadAsset(Object assetToUnload) { }
	}

	public class TextAsset : Object
	{
		byte[] m_bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { m_bytes = bytes; }
		public byte[] bytes { get { return m_bytes; } }
		public string text { get { return new StreamReader(new MemoryStream(m_bytes), Encoding.UTF8, true).ReadToEnd(); } }
		public override string ToString() { return text; }
	}
}
