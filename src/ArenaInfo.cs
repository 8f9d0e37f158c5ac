/// <summary>
/// The arena's battle settings: the mana regen during the fight, and the damage growth every
/// iDmgAmplificationSecond seconds (0: none) by fDmgAmplificationPer.
/// </summary>
public class ArenaInfo
{
	public float fManaRegenPer = 1f;
	public int iDmgAmplificationSecond = 30;
	public float fDmgAmplificationPer = 0.1f;
}
