using UnityEngine;

/// <summary>
/// The lobby's town map behind the main screen: shown only while the lobby screen is open; each building
/// (a child of MapRoot named after its screen) shows whether its content is open.
/// </summary>
public class LobbyMapController2D : MonoBehaviour
{
	public GameObject MapRoot;

	public void OpenUI()
	{
		MapRoot.SetActive(true);
	}

	public void CloseUI()
	{
		MapRoot.SetActive(false);
	}

	/// <summary>The building of that screen is shown only when its content is unlocked.</summary>
	public void UpdateMapObject(eUI ui)
	{
		Transform building = MapRoot.transform.Find(ui.ToString());
		if (building == null)
			return;
		ResLockContents.eContents contents;
		bool bOpen = !System.Enum.TryParse(ui.ToString(), out contents) || Singleton<ResourceManager>.instance.CheckContentsUnlock(contents);
		building.gameObject.SetActive(bOpen);
	}
}
