using System.Collections.Generic;
using UnityEngine;

namespace Chart
{
	/// <summary>
	/// A unit's stats from its creature row: base value and growth per level, grade and upgrade.
	/// </summary>
	public class UnitStat
	{
		public enum EUnitStat
		{
			ATK,
			DEF,
			HP,
			ATK_SPEED,
			ATK_RANGE,
			HP_REGEN,
			MP_REGEN,
			FIGHTBACK,
			CRITICAL,
			MAX,
		}

		const float fGradeRate = 0.1f;
		const float fDeathKnightRate = 0.01f;

		/// <summary>(base + growth * (level - 1)) raised 10% a grade above 1, plus one growth step per upgrade.</summary>
		public static float GetUnitStatValue(EUnitStat eStat, ResCreature rc, int iLevel, int iGrade, int iUpgrade)
		{
			int i = (int)eStat;
			if (rc == null || rc.Stat == null || i >= rc.Stat.Length)
				return 0f;
			float fGrowth = rc.StatPerLevel != null && i < rc.StatPerLevel.Length ? rc.StatPerLevel[i] : 0f;
			return (rc.Stat[i] + fGrowth * (iLevel - 1)) * (1f + fGradeRate * (iGrade - 1)) + fGrowth * iUpgrade;
		}

		/// <summary>Each death knight level adds 1% of the unit's stat.</summary>
		public static float GetUnitDeathKnightStatValue(EUnitStat eStat, ResCreature rc, int iDeathKnightLevel, int iUnitLevel, int iGrade)
		{
			if (iDeathKnightLevel <= 0)
				return 0f;
			return GetUnitStatValue(eStat, rc, iUnitLevel, iGrade, 0) * fDeathKnightRate * iDeathKnightLevel;
		}

		/// <summary>The equipment bonus: the flat option of the stat plus its percent option (X_PER) of the base value.</summary>
		public static float GetEquipStatValue(EUnitStat eStat, float fBaseValue, Dictionary<eITEMOPTION, float> dicOptions)
		{
			if (dicOptions == null)
				return 0f;
			float fFlat, fPer;
			eITEMOPTION eFlat, ePer;
			float fValue = 0f;
			if (System.Enum.TryParse(eStat.ToString(), out eFlat) && dicOptions.TryGetValue(eFlat, out fFlat))
				fValue += fFlat;
			if (System.Enum.TryParse(eStat + "_PER", out ePer) && dicOptions.TryGetValue(ePer, out fPer))
				fValue += fBaseValue * fPer;
			return fValue;
		}

		/// <summary>The localised stat name; the keys are the enum names.</summary>
		public static string GetDisplayStatName(EUnitStat eStat)
		{
			return Localization.Get(eStat.ToString());
		}
	}
}
