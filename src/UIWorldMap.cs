using UnityEngine;

/// <summary>
/// The world map screen: one UIStageButton per continent.
/// </summary>
public class UIWorldMap : MonoBehaviour, IManagerUI
{
	public void OpenUI()
	{
		gameObject.SetActive(true);
	}

	public void CloseUI(bool bDontDestroy)
	{
		gameObject.SetActive(false);
	}
}
