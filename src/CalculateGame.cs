/*
 * Implements ICalculateGame's combat formulas: WhySoSerious reads the tunables once from a JSON
 * text asset, and every stat getter scales the unit's creature row by LevelRate and its buff share
 * for that stat. Attack rolls evasion, then a critical only when not evaded, and turns attack
 * power into raw damage. TakeDamage then applies amplification and defence, the victim takes the
 * result, and PostTakeDamage records it. The recorded largest and total damage pile up until
 * NetEnd sends and zeroes them.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The project's combat calculator. WhySoSerious loads its logic data (Resources/CalculateLogic.json).
/// A unit's stats come from its creature row (level 1) grown by its level, and from its active buffs.
/// </summary>
public class CalculateGame : ICalculateGame
{
	public class LogicData
	{
		public float fDefaultDamageAmplification = 1f;
		/// <summary>
		/// Defaults to 0, so mana regen stays 0 whatever ManaRegen buffs a unit has, unless the
		/// JSON sets it, because GetManaRegen multiplies this value.
		/// </summary>
		public float fDefaultManaRegen;
		public float fCriticalStrike = 1.5f;
	}

	public LogicData logic = new LogicData();
	public bool bLoaded;
	HashSet<Unit> setGhost = new HashSet<Unit>();
	float fMaxDamage;
	double dSumDamage;

	/// <summary>Stats grow by a tenth of the level-1 value per level.</summary>
	static float LevelRate(Unit ut) { return 1f + 0.1f * (System.Math.Max(1, ut.heroInfo.level) - 1); }

	public void Init()
	{
		bLoaded = false;
	}

	public IEnumerator WhySoSerious()
	{
		if (!bLoaded)
		{
			UnityEngine.TextAsset text = UnityEngine.Resources.Load<UnityEngine.TextAsset>("CalculateLogic");
			// IncludeFields is needed because LogicData uses public fields, which System.Text.Json
			// skips by default; a key absent from the JSON leaves that field at its initialiser
			// value.
			if (text != null)
				logic = System.Text.Json.JsonSerializer.Deserialize<LogicData>(text.text, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
			// Set even when the asset is missing, so no second load is tried until Init clears the
			// flag.
			bLoaded = true;
		}
		yield return null;
	}

	/// <summary>Hits Victim with fFrequency times Attacker's attack power, unless evaded; false when there is nobody to hit.</summary>
	public bool Attack(Unit Attacker, Unit Victim, Skill sk, float fFrequency)
	{
		if (Victim == null || Victim.isDied || IsInvincible(Victim))
			return false;
		// Ratings are percentages: an evasion of 25 gives about a 25% chance to dodge.
		bool bEvasion = UnityEngine.Random.value * 100f < GetEvasionRating(Victim);
		// A dodged hit cannot crit, so the crit roll only happens when bEvasion is false.
		bool bCrit = !bEvasion && UnityEngine.Random.value * 100f < GetCriticalStrikeRating(Attacker);
		bool bPiercing = false;
		float fOrigDamage = GetAttackPower(Attacker) * fFrequency;
		float fDamage = fOrigDamage * (bCrit ? GetCriticalStrike(Attacker) : 1f);
		// Order matters: TakeDamage turns the raw amount into the final one (0 when evaded) before
		// the victim applies it and before PostTakeDamage records it.
		TakeDamage(Victim, Attacker, ref fDamage, ref bCrit, ref bEvasion, ref bPiercing, sk, ref fOrigDamage, 0, true);
		Victim.TakeDamage(Attacker, fDamage, bCrit, bEvasion, sk, fOrigDamage);
		PostTakeDamage(Victim, Attacker, fDamage, bCrit, bEvasion, bPiercing, sk, fOrigDamage);
		return true;
	}

	/// <summary>The damage the victim takes: none when evaded, else amplified (logic, battle mode, buffs) and cut by its defence (d / (100 + d)).</summary>
	public void TakeDamage(Unit Victim, Unit Attacker, ref float fDamage, ref bool bCrit, ref bool bEvasion, ref bool bPiercing, Skill sk, ref float fOrigDamage, int iStep, bool isDirectly)
	{
		if (bEvasion)
		{
			fDamage = 0f;
			return;
		}
		// The product of the logic default, the battle's current amplification from the victim's
		// GameController, and 1 plus the attacker's Damage buff share; e.g. 1 × 1.2 × 1.1 = 1.32.
		float fAmp = GetDefaultDamageAmplification() * Victim.gc.GetDamageAmplification() * (1f + Attacker.GetBuffValue(Buff.eStat.Damage));
		if (sk != null)
			fAmp *= 1f + GetSkillDamageEnhanceRating(Attacker);
		// Defence cuts by 100 / (100 + defence): 100 damage with amp 1 against defence 100 leaves
		// 50; piercing skips defence.
		fDamage *= fAmp * 100f / (100f + (bPiercing ? 0f : GetDefense(Victim)));
	}

	public bool Heal(Unit Healer, Unit HealTarget, double dHealAmount, Skill sk, Unit BloodSuckTarget = null)
	{
		if (HealTarget.isDied || dHealAmount <= 0)
			return false;
		HealMe(Healer, HealTarget, ref dHealAmount, sk, BloodSuckTarget);
		HealTarget.SetHP(HealTarget.GetHP() + dHealAmount);
		return true;
	}

	public void HealMe(Unit Healer, Unit HealTarget, ref double dAmount, Skill sk, Unit BloodSuckTarget) { dAmount *= 1f + GetSkillHealEnhanceRating(Healer); }
	public void PostTakeDamage(Unit Victim, Unit Attacker, float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, float fOrigDamage)
	{
		// Records the damage after TakeDamage, so evaded hits add 0 and do not raise the maximum.
		fMaxDamage = System.Math.Max(fMaxDamage, fDamage);
		dSumDamage += fDamage;
	}
	public void TakeDamage_Buffer(Unit Victim, Unit Attacker, ref float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, ref float fOrigDamage, bool isDirectly) { }
	public float GetDefaultDamageAmplification() { return logic.fDefaultDamageAmplification; }
	public float GetDoT(Unit Attacker, Unit Victim, bool bApplyRace = false) { return 0f; }
	public float GetAttackPower(Unit Attacker) { return Attacker.res_Creature.Attack * LevelRate(Attacker) * (1f + Attacker.GetBuffValue(Buff.eStat.Attack)); }
	public float GetAttackSpeed(Unit Attacker) { return Attacker.res_Creature.AttackSpeed; }
	public float GetCriticalStrikeRating(Unit ut) { return ut.res_Creature.Critical; }
	public float GetFightBack(Unit ut) { return 0f; }
	public void Reset() { }
	public void Reset(ref BufferStats bufferStats) { bufferStats = new BufferStats(); }
	public void Reset(ref GlobalBuffStats gBufferStats) { gBufferStats = new GlobalBuffStats(); }
	/// <summary>The battle's end: what it left behind (ghosts) is let go.</summary>
	public IEnumerator End(GameController gc)
	{
		// Ghost marks are dropped so the next battle starts with none.
		setGhost.Clear();
		yield break;
	}

	public float GetEvasionRating(Unit ut) { return ut.res_Creature.Evasion; }
	public float GetSkillDamageEnhanceRating(Unit ut) { return 0f; }
	public float GetSkillHealEnhanceRating(Unit ut) { return 0f; }
	public float GetDefense(Unit ut) { return ut.res_Creature.Defense * LevelRate(ut) * (1f + ut.GetBuffValue(Buff.eStat.Defense)); }
	public double GetMaxHP(Unit ut) { return ut.res_Creature.HP * LevelRate(ut); }
	public float GetCriticalStrike(Unit ut) { return logic.fCriticalStrike; }
	public float GetMaxMana(Unit ut) { return ut.res_Creature.Mana; }
	public float GetManaRegen(Unit ut) { return GetDefaultManaRegenValue(ut) * (1f + ut.GetBuffValue(Buff.eStat.ManaRegen)); }
	public float GetDefaultManaRegenValue(Unit ut) { return logic.fDefaultManaRegen; }
	public float GetHPRegen(Unit ut) { return 0f; }
	/// <summary>The end of a battle reports the largest and the total damage dealt in it.</summary>
	public void NetEnd(NetWork_Base net)
	{
		// Casting to long drops the fraction (152.7 is sent as 152); both figures are then zeroed
		// for the next battle.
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
