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
}
