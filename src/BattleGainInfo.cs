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

	public void ClearAll()
	{
		listBattleHero.Clear();
		listArenaItem.Clear();
		dicAreaItem.Clear();
	}
}
