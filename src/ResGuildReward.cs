/*
 * Serializable row pairing a reward category with a cost and the item indices it displays.
 */
using UnityEngine;

[System.Serializable]
public struct ResGuildReward
{
	public enum eRewardType
	{
		None,
		Lowprize,
		Middleprize,
		Upperprize,
		Giganticboss,
	}
	
	public eRewardType Category;
	public int Cost;
	
	public int[]        DisplayItemIndexs;
}
