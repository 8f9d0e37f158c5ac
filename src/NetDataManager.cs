using System.Collections.Generic;

/// <summary>
/// Client tables kept apart from ResourceManager, and the cache of other players' heroes.
/// </summary>
public static class NetDataManager
{
	/// <summary>Heroes of other players last loaded, oldest first; null until the first load.</summary>
	public static List<HeroInfo> ListCacheHeroItem;

	public static List<ResReserachItem> ListResearchItem = ResourceManager.LoadTable<ResReserachItem>("ResearchItem");

	/// <summary>Wish rows by the birth grade of the hero wished away.</summary>
	public static Dictionary<int, ResGenieWishItem> DicGenieWishItem = LoadGenieWish();

	static Dictionary<int, ResGenieWishItem> LoadGenieWish()
	{
		Dictionary<int, ResGenieWishItem> dic = new Dictionary<int, ResGenieWishItem>();
		foreach (ResGenieWishItem res in ResourceManager.LoadTable<ResGenieWishItem>("GenieWish"))
			dic[res.iHeroBirthGrade] = res;
		return dic;
	}

	public static HeroInfo FindCacheHeroInfo(long lHeroSeq)
	{
		if (ListCacheHeroItem == null)
			return null;
		return ListCacheHeroItem.Find(h => h.uid == lHeroSeq);
	}

	/// <summary>The caller's result data while an instant complete request runs; null otherwise.</summary>
	public static AutoBattleResultData AutoResultData;
	/// <summary>The exp potions held, as the last battle reply counted them.</summary>
	public static int iExpPotions;
	/// <summary>The caller's dictionary while an awakening dungeon list request runs; null otherwise.</summary>
	public static Dictionary<int, List<ResAwakenDungeon>> DicAwakeMapDatas;
}
