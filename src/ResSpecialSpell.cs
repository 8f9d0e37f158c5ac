/*
 * Serializable row pairing a LotationID with the hero indices it lists.
 */
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public struct ResSpecialSpell
{
	public int LotationID;
	public int[] Heros;
}
