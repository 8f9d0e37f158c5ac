using System.Collections.Generic;

/// <summary>
/// Client data kept apart from ResourceManager.
/// </summary>
public static class NetDataManager
{
	// dungeons (issue 7)
	/// <summary>The exp potions held, as the last battle reply counted them.</summary>
	public static int iExpPotions;
	/// <summary>The caller's dictionary while an awakening dungeon list request runs; null otherwise.</summary>
	public static Dictionary<int, List<ResAwakenDungeon>> DicAwakeMapDatas;
}
