using System.Collections.Generic;

/// <summary>
/// What the next battle is fought with and brings in; here the heroes of the player's parties.
/// </summary>
public class BattleGainInfo
{
	public List<HeroInfo> listBattleHero = new List<HeroInfo>();

	/// <summary>Empty (null) entries are skipped.</summary>
	public void SetBattleHeroInfo(HeroInfo[] heroes)
	{
		listBattleHero.Clear();
		foreach (HeroInfo h in heroes)
			if (h != null)
				listBattleHero.Add(h);
	}

	/// <summary>The arena's kill rewards, handed out one per first death of an enemy hero.</summary>
	public List<int> listArenaItem = new List<int>();
	/// <summary>The item each area's last enemy drops.</summary>
	public Dictionary<int, int> dicAreaItem = new Dictionary<int, int>();

	/// <summary>The next arena reward; 0 when none is left.</summary>
	public int GetArenaItem()
	{
		if (listArenaItem.Count == 0)
			return 0;
		int item = listArenaItem[0];
		listArenaItem.RemoveAt(0);
		return item;
	}

	public int GetAreaItem(int area)
	{
		int item;
		return dicAreaItem.TryGetValue(area, out item) ? item : 0;
	}

	/// <summary>The reward preview of one area of a dungeon run.</summary>
	public class AreaInfo
	{
		public int iExp;
		public int iGold;
		public int iLuckyGold;
		public int iCrystal;
		public int iKey;
	}

	public List<AreaInfo> listArea = new List<AreaInfo>();
	/// <summary>Exp and level of the party heroes when the run started.</summary>
	Dictionary<HeroInfo, int[]> DicHeroBackup = new Dictionary<HeroInfo, int[]>();

	/// <summary>A run starts: its areas are made empty and the party heroes' exp and level are kept.</summary>
	public void SetMaxArea(int iCount)
	{
		listArea.Clear();
		for (int i = 0; i < iCount; ++i)
			listArea.Add(new AreaInfo());
		DicHeroBackup.Clear();
		AccountInfo ai = Singleton<AccountInfo>.instance;
		for (int i = 0; i < ai.PartyManager.GetMaxPartyCount(); ++i)
		{
			PartyInfo party = ai.PartyManager.GetParty(i);
			for (int j = 0; j < party.GetSlotCount(); ++j)
			{
				HeroInfo hi;
				if (ai.Heroes.TryGetValue(party.GetPartySlotUID(j, true), out hi))
					DicHeroBackup[hi] = new int[] { hi.exp, hi.level };
			}
		}
	}

	public AreaInfo GetAreaInfo(int iArea)
	{
		return listArea[iArea];
	}

	public void RollbackHeroInfo()
	{
		foreach (KeyValuePair<HeroInfo, int[]> kv in DicHeroBackup)
		{
			kv.Key.exp = kv.Value[0];
			kv.Key.level = kv.Value[1];
		}
	}

	public void ClearAll()
	{
		listBattleHero.Clear();
		listArenaItem.Clear();
		dicAreaItem.Clear();
		listArea.Clear();
		DicHeroBackup.Clear();
	}
}
