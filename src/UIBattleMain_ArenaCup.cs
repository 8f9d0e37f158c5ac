using UnityEngine;

/// <summary>
/// The winners cup's battle screen (prefab BattleRoot_ArenaCup): the arena's screen and this week's banned heroes.
/// </summary>
public class UIBattleMain_ArenaCup : UIBattleMain_Arena
{
	public GameObject BanHero;
	public UILabel lbBanHero1;
	public UILabel lbBanHero2;

	/// <summary>The bans are UpgradeIDs; the panel shows only while the ban system applies to the player.</summary>
	public void SetBanHeroUI(int iBan1, int iBan2)
	{
		BanHero.SetActive(Singleton<ArenaCupDatas>.instance.IsApplyBanSystem());
		lbBanHero1.text = BanHeroName(iBan1);
		lbBanHero2.text = BanHeroName(iBan2);
	}

	public static string BanHeroName(int iUpgradeID)
	{
		ResCreature rc = Singleton<ResourceManager>.instance.GetResCreature(iUpgradeID);
		return rc != null ? rc.Name : string.Empty;
	}
}
