using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The prefab popups open now, in opening order; the back key goes to the last one.
/// </summary>
public static class Singleton_PrefabUI_Count
{
	static List<KeyValuePair<MonoBehaviour, EmptyDelegate>> s_listOpen = new List<KeyValuePair<MonoBehaviour, EmptyDelegate>>();

	public static void Add(MonoBehaviour ui, EmptyDelegate onBackKey)
	{
		Remove(ui);
		s_listOpen.Add(new KeyValuePair<MonoBehaviour, EmptyDelegate>(ui, onBackKey));
	}

	public static void Remove(MonoBehaviour ui)
	{
		s_listOpen.RemoveAll(p => p.Key == ui);
	}

	/// <summary>Gives the back key to the last open popup; false when none is open.</summary>
	public static bool PressBackKeyLastPrefabUI()
	{
		s_listOpen.RemoveAll(p => p.Key == null || !p.Key.gameObject.activeInHierarchy);
		if (s_listOpen.Count == 0)
			return false;
		s_listOpen[s_listOpen.Count - 1].Value();
		return true;
	}

	public static void Clear()
	{
		s_listOpen.Clear();
	}
}
