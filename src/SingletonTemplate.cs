/// <summary>
/// One plain (non-component) instance per type, made on first use.
/// </summary>
public class SingletonTemplate<T> where T : class, new()
{
	static T s_Instance;

	public static T Instance
	{
		get
		{
			if (s_Instance == null)
				s_Instance = new T();
			return s_Instance;
		}
	}

	public static bool IsAllocate()
	{
		return s_Instance != null;
	}
}
