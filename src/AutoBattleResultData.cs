using System.Collections.Generic;

/// <summary>
/// What an instant-complete (sweep) run gained, added up over its replies for the result screen.
/// </summary>
public class AutoBattleResultData
{
	public int iGold;
	public int iKey;
	public int iCrystal;
	public int iHonor;
	public int iExp;
	public int iPrecede;
	public bool bBigBoss;
	public bool bPersonalRaid;
	/// <summary>Items received, each with the mail index it came by (0 for an item given directly, null item for a mail).</summary>
	public List<KeyValuePair<ItemInfo, int>> listGetItem = new List<KeyValuePair<ItemInfo, int>>();

	public void AddGoodsData(int gold, int key, int crystal, int honor, int exp, int precede)
	{
		iGold += gold;
		iKey += key;
		iCrystal += crystal;
		iHonor += honor;
		iExp += exp;
		iPrecede += precede;
	}

	public void SetBigBoss()
	{
		bBigBoss = true;
	}

	public void SetPersonalRaid()
	{
		bPersonalRaid = true;
	}

	public void AddGetItemData(ItemInfo item, int msgIdx)
	{
		listGetItem.Add(new KeyValuePair<ItemInfo, int>(item, msgIdx));
	}
}
