using UnityEngine;

/// <summary>
/// Base of the prefab popups: OpenWindow shows the popup and keeps its result callback; CloseWindow hands
/// the result to that callback and hides the popup, destroying it unless asked to keep it.
/// </summary>
public class SingletonUiInterface : MonoBehaviour
{
	ResultDelegate m_ResultDelegate;

	public GameObject cachedGameObject { get { return gameObject; } }

	public virtual void Init()
	{
	}

	public void OpenWindow(ResultDelegate resultDele)
	{
		m_ResultDelegate = resultDele;
		cachedGameObject.SetActive(true);
	}

	public void CloseWindow(bool bResult, bool bDontDestroy, bool bImmediate)
	{
		ResultDelegate cb = m_ResultDelegate;
		m_ResultDelegate = null;
		if (bDontDestroy)
			cachedGameObject.SetActive(false);
		else if (bImmediate)
			DestroyImmediate(cachedGameObject);
		else
			Destroy(cachedGameObject);
		if (cb != null)
			cb(bResult);
	}

	public void OnDestroy()
	{
	}

	/// <summary>Confirms and hides the popup, kept for its next opening.</summary>
	public void CloseWindow()
	{
		CloseWindow(true, true, false);
	}
}
