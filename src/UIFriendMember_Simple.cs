using UnityEngine;

/// <summary>
/// One row of the simple friend list: the friend's level and name and the hero shown for them.
/// </summary>
public class UIFriendMember_Simple : MonoBehaviour
{
	public static readonly string prefab_UIFriendMember_Simple = "UIFriendMember_Simple";

	public UILabel LbAccountInfo;
	public UIHeroInfo uiHeroInfo;

	public GameObject cachedGameObject { get { return gameObject; } }

	public void SetData(FriendInfo_Simple info)
	{
		LbAccountInfo.text = Utility.Game.GetLvNameFormat(info.AccountLevel, info.nickName);
		uiHeroInfo.SetData(info.heroIndex, info.heroUpgrade, info.heroLevel, info.heroDeathKnightLevel, info.heroGrade, false, false, true);
	}

	public static Object GetPrefab_UIFriendMember_Simple()
	{
		return ResourceManager.LoadData<Object>(AssetBundleNames.UIFriend, prefab_UIFriendMember_Simple, ResourceManager.StringKeys.ext, false);
	}
}
