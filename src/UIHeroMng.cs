using UnityEngine;

/// <summary>
/// The hero screen (eUI.UI_HERO) and the visit screen (eUI.UI_FRIENDVIST): while UIHeroMngMain.IsVisit it shows
/// the visited user that NetWork_Visit_User keeps, else a slot for each of the account's heroes.
/// </summary>
public class UIHeroMng : MonoBehaviour, IManagerUI
{
	public UILabel LbAccountInfo;
	public UIGrid GridHeroes;

	public void OpenUI()
	{
		gameObject.SetActive(true);
		LbAccountInfo.cachedGameObject.SetActive(UIHeroMngMain.IsVisit);
		GridHeroes.gameObject.SetActive(!UIHeroMngMain.IsVisit);
		if (UIHeroMngMain.IsVisit)
		{
			NetWork_Visit_User visit = (NetWork_Visit_User)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_VISIT_USER);
			LbAccountInfo.text = Utility.Game.GetLvNameFormat(visit.iVisitLevel, visit.strVisitNickname);
			return;
		}

		// The slots are made again on each open, so they show the heroes as they are now.
		Transform trGrid = GridHeroes.transform;
		for (int i = trGrid.childCount - 1; i >= 0; --i)
			DestroyImmediate(trGrid.GetChild(i).gameObject);
		Object prefab = ResourceManager.LoadData<Object>(AssetBundleNames.UIHeroMng, typeof(UIHeroInfo).Name, ResourceManager.StringKeys.ext, false);
		foreach (HeroInfo hero in Singleton<AccountInfo>.instance.Heroes.Values)
			((GameObject)Instantiate(prefab, trGrid)).GetComponent<UIHeroInfo>().SetData(hero, false, false);
		GridHeroes.repositionNow = true;
	}

	public void CloseUI(bool bDontDestroy)
	{
		UIHeroMngMain.IsVisit = false;
		gameObject.SetActive(false);
	}
}
