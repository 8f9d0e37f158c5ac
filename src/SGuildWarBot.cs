/*
 * Serializable bot entry with a dummy uid, hero index, grade, level and power, plus the constant
 * BotUID of -10000.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public struct SGuildWarBot 
{
	public const int		BotUID				= -10000;
	
	public long dummy_uid;  
	public int hero_index;   
	public int grade;
	public int level;
	public int power;
}
