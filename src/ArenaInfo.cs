using System;
using System.Collections.Generic;

/// <summary>
/// The arena's battle settings: the mana regen during the fight, and the damage growth every
/// iDmgAmplificationSecond seconds (0: none) by fDmgAmplificationPer.
/// </summary>
public class ArenaInfo
{
	public float fManaRegenPer = 1f;
	public int iDmgAmplificationSecond = 30;
	public float fDmgAmplificationPer = 0.1f;

	/// <summary>When each arena trainer's cooldown ends.</summary>
	public Dictionary<int, DateTime> DicBattleCoolTime = new Dictionary<int, DateTime>();
}
