using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The project's combat calculator. WhySoSerious loads its logic data (Resources/CalculateLogic.json).
/// Units carry no stats yet, so the stat getters answer 0 and damage and heals pass through unchanged
/// until the battle code gives Unit its stats.
/// </summary>
public class CalculateGame : ICalculateGame
{
	public class LogicData
	{
		public float fDefaultDamageAmplification = 1f;
		public float fDefaultManaRegen;
	}

	public LogicData logic = new LogicData();
	public bool bLoaded;
	HashSet<Unit> setGhost = new HashSet<Unit>();
	float fMaxDamage;
	double dSumDamage;

	public void Init()
	{
		bLoaded = false;
	}

	public IEnumerator WhySoSerious()
	{
		if (!bLoaded)
		{
			UnityEngine.TextAsset text = UnityEngine.Resources.Load<UnityEngine.TextAsset>("CalculateLogic");
			if (text != null)
				logic = System.Text.Json.JsonSerializer.Deserialize<LogicData>(text.text, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
			bLoaded = true;
		}
		yield return null;
	}

	public bool Attack(Unit Attacker, Unit Victim, Skill sk, float fFrequency) { return false; }
	public void TakeDamage(Unit Victim, Unit Attacker, ref float fDamage, ref bool bCrit, ref bool bEvasion, ref bool bPiercing, Skill sk, ref float fOrigDamage, int iStep, bool isDirectly) { }
	public bool Heal(Unit Healer, Unit HealTarget, double dHealAmount, Skill sk, Unit BloodSuckTarget = null) { return dHealAmount > 0; }
	public void HealMe(Unit Healer, Unit HealTarget, ref double dAmount, Skill sk, Unit BloodSuckTarget) { }
	public void PostTakeDamage(Unit Victim, Unit Attacker, float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, float fOrigDamage)
	{
		fMaxDamage = System.Math.Max(fMaxDamage, fDamage);
		dSumDamage += fDamage;
	}
	public void TakeDamage_Buffer(Unit Victim, Unit Attacker, ref float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, ref float fOrigDamage, bool isDirectly) { }
	public float GetDefaultDamageAmplification() { return logic.fDefaultDamageAmplification; }
	public float GetDoT(Unit Attacker, Unit Victim, bool bApplyRace = false) { return 0f; }
	public float GetAttackPower(Unit Attacker) { return 0f; }
	public float GetAttackSpeed(Unit Attacker) { return 0f; }
	public float GetCriticalStrikeRating(Unit ut) { return 0f; }
	public float GetFightBack(Unit ut) { return 0f; }
	public void Reset() { }
	public void Reset(ref BufferStats bufferStats) { bufferStats = new BufferStats(); }
	public void Reset(ref GlobalBuffStats gBufferStats) { gBufferStats = new GlobalBuffStats(); }
	public IEnumerator End(GameController gc) { yield break; }
	public float GetEvasionRating(Unit ut) { return 0f; }
	public float GetSkillDamageEnhanceRating(Unit ut) { return 0f; }
	public float GetSkillHealEnhanceRating(Unit ut) { return 0f; }
	public float GetDefense(Unit ut) { return 0f; }
	public double GetMaxHP(Unit ut) { return 0d; }
	public float GetCriticalStrike(Unit ut) { return 0f; }
	public float GetMaxMana(Unit ut) { return 0f; }
	public float GetManaRegen(Unit ut) { return 0f; }
	public float GetDefaultManaRegenValue(Unit ut) { return logic.fDefaultManaRegen; }
	public float GetHPRegen(Unit ut) { return 0f; }
	/// <summary>The end of a battle reports the largest and the total damage dealt in it.</summary>
	public void NetEnd(NetWork_Base net)
	{
		net.packet[packet_string.maxDamage] = (long)fMaxDamage;
		net.packet[packet_string.sumDamage] = (long)dSumDamage;
		fMaxDamage = 0f;
		dSumDamage = 0d;
	}
	public bool IsInvincible(Unit ut) { return false; }
	public void UpdateBuffer(Unit ut) { }
	public void SetGhost(Unit ut, bool b) { if (b) setGhost.Add(ut); else setGhost.Remove(ut); }
	public bool GetGhost(Unit ut) { return setGhost.Contains(ut); }
}
