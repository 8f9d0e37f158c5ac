using UnityEngine;

/// <summary>
/// One UI instance per type, made on first use from the UI prefab of the type's name under the UI root.
/// It goes with its scene; the next use makes it again.
/// </summary>
public class Singleton_AssetUI<T> : MonoBehaviour where T : Singleton_AssetUI<T>
{
	protected static T s_Instance;

	public static T instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType<T>();
				if (s_Instance == null)
				{
					GameObject root = GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera);
					GameObject go = (GameObject)Instantiate(Resources.Load(typeof(T).Name), root != null ? root.transform : null);
					s_Instance = go.GetComponent<T>();
				}
				s_Instance.Init();
			}
			return s_Instance;
		}
	}

	public static bool IsInstance()
	{
		return s_Instance != null;
	}

	public virtual void Init()
	{
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}
}
