using UnityEngine;

/// <summary>
/// One instance per type, made on first use on its own object that survives scene loads. A subclass's
/// own static `instance` is this one, so `X.instance` and `Singleton<X>.instance` are the same object.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	public static T s_Instance;

	public static T instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType<T>();
				if (s_Instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					s_Instance = go.AddComponent<T>();
				}
				s_Instance.Init();
			}
			return s_Instance;
		}
	}

	public virtual void Init()
	{
	}
}
