/// <summary>
/// The instant-complete popup of a map (finishing a cleared stage with clear tickets).
/// </summary>
public class Popup_InstantComplete : Singleton_AssetUI<Popup_InstantComplete>
{
	public UILabel LbMapName;
	public eBattleMode_Server eMode;
	public int iMapIndex;

	public void OpenPopup(eBattleMode_Server mode, int mapIndex)
	{
		eMode = mode;
		iMapIndex = mapIndex;
		ResMap rm = Singleton<ResourceManager>.instance.GetResMap(mapIndex);
		LbMapName.text = rm != null ? rm.Name : string.Empty;
		gameObject.SetActive(true);
	}
}
