using UnityEngine;
using NetMessage;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Only this delegate returns a value; the other three return void.
/// </summary>
public delegate bool SetCrowdControl_Delegate(Unit Victim, Skill sk, float fTime);
public delegate void TakeDebuff_Delegate(Unit Victim, Skill sk);
public delegate void TransformResource_Delegate(Unit Target, Unit Operator, Skill sk);
public delegate void UnitDelegate(Unit ut);

/// <summary>
/// A hero or monster in battle.
/// </summary>
public class Unit : MonoBehaviour
{
	/// <summary>Shader property ids of the unit materials.</summary>
	public static class ShaderPropertyString
	{
		public static readonly int _Color = Shader.PropertyToID("_Color");
		public static readonly int _ConstellationColor = Shader.PropertyToID("_ConstellationColor");
		public static readonly int _Amount = Shader.PropertyToID("_Amount");
	}
}
