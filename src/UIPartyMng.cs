using UnityEngine;

/// <summary>
/// The party screen before a battle: it shows the map chosen (SceneController.MapInfo).
/// </summary>
public class UIPartyMng : MonoBehaviour, IManagerUI
{
	public UILabel LbMapName;

	public void OpenUI()
	{
		gameObject.SetActive(true);
		LbMapName.text = SceneController.MapInfo != null ? SceneController.MapInfo.Name : string.Empty;
	}

	public void CloseUI(bool bDontDestroy)
	{
		gameObject.SetActive(false);
	}
}
