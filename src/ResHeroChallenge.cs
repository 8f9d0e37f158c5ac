/*
 * Serializable challenge row: index, map index, grade, goal step, goal score and reward message
 * template index.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;
 
[System.Serializable]
public struct ResHeroChallenge
{
	public int   Index;   
	public int   MapIndex;      
	public int   Grade;          
	public int   GoalStep;      
	public int   GoalScore;       
	public int   RewardMessageTemplate; 
}
