/// <summary>
/// Names of the asset bundles the UI prefabs are loaded from.
/// </summary>
public static class AssetBundleNames
{
	/// <summary>
	/// Each value is a bundle name, such as the first argument ChatManager passes to
	/// ResourceManager.LoadData. The values are all lowercase, matching how Unity stores asset
	/// bundle names. The fields are static but not readonly, so code can reassign them at run time.
	/// </summary>
	public static string UILobby = "uilobby";
	public static string UIHeroMng = "uiheromng";
	public static string UIShopSummon = "uishopsummon";
	public static string UIWorldMap = "uiworldmap";
	public static string UIGuild = "uiguild";
	public static string UISpell = "uispell";
	public static string UIFriend = "uifriend";
	public static string UIArena = "uiarena";
	public static string UITreasure = "uitreasure";
	public static string UIShop = "uishop";
	public static string UIKabbalahTemple = "uikabbalahtemple";
	public static string UIConstellation = "uiconstellation";
	public static string UIDestinyTemple = "uidestinytemple";
	public static string UIKakaoFriend = "uikakaofriend";
	public static string UIFacebookFriend = "uifacebookfriend";
	/// <summary>
	/// ChatManager loads the shout banner prefab from this bundle.
	/// </summary>
	public static string UICommon = "uicommon";
	public static string UIHeroCombine = "uiherocombine";
	public static string UIPersonalRaid = "uipersonalraid";
	public static string UIGuildWar = "uiguildwar";
	public static string UILaboratory = "uilaboratory";
	public static string UIArenaCup = "uiarenacup";
	public static string UIDeathKnight = "uideathknight";
	public static string UIHeroChallenge = "uiherochallenge";
	public static string Effect = "effect";
	public static string Battle = "battle";
}
