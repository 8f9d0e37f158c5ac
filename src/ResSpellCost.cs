/*
 * Serializable row holding two gold amounts, GrantGold and SellGold.
 */
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public struct ResSpellCost
{
	public int GrantGold;
	public int SellGold;
}
