using System.Collections.Generic;

/// <summary>
/// The Kabbalah (account skill) set chosen per battle mode and the one whose stats are made for the next battle.
/// </summary>
public class KabbalahInfo
{
	public Dictionary<eBattleMode, int> DicModeIndex = new Dictionary<eBattleMode, int>();
	public int iStatIndex = -1;
	public bool bEnemy;

	/// <summary>The set chosen for the current mode (SceneController.Mode), 0 when none was chosen.</summary>
	public int GetKabbalahIndexOnMode()
	{
		int index;
		return DicModeIndex.TryGetValue(SceneController.Mode, out index) ? index : 0;
	}

	public void MakeStats(int index, bool bIsEnemy)
	{
		iStatIndex = index;
		bEnemy = bIsEnemy;
	}

	/// <summary>One learnt skill: its index, level and slot.</summary>
	public struct SSkill
	{
		public int iIndex;
		public int iLevel;
		public int iSlot;
	}

	public List<SSkill> ListSkill = new List<SSkill>();

	/// <summary>A skill already held gets the new level and slot.</summary>
	public void AddSkill(int iIndex, int iLevel, int iSlot)
	{
		ListSkill.RemoveAll(x => x.iIndex == iIndex);
		ListSkill.Add(new SSkill { iIndex = iIndex, iLevel = iLevel, iSlot = iSlot });
	}
}
