using UnityEngine;

/// <summary>
/// A row of the creature table: the model prefab of a hero or monster, its name and grade.
/// </summary>
public class ResCreature
{
	public int index;
	public string ModelName;

	public enum eType
	{
		Character,
		DeathKnight,
		Wishcharacter,
		EXPCharacter,
		EvolutionCharacter,
		TranscendCharacter,
		Boss,
		TowerA,
		TowerB,
	}

	public int Index { get { return index; } }
	public eType Type;
	/// <summary>The collection book page (hero group) of the creature.</summary>
	public int GroupID;
	public int BirthGrade;
	/// <summary>Base value and growth a level of each stat, in UnitStat.EUnitStat order.</summary>
	public float[] Stat = new float[0];
	public float[] StatPerLevel = new float[0];
	public float viewScale;
	public float viewRotationY;
	public Color color = Color.white;
	public int[] HeroSkill = new int[0];
	public int LeaderSkill;

	public int GetHeroSkill(int i)
	{
		return i < HeroSkill.Length ? HeroSkill[i] : 0;
	}

	public string Name;
	public int Grade;

	public string IconName = string.Empty;

	// battle stats at level 1; AttackSpeed is the time between attacks, Range the reach of an attack
	public float HP = 100f;
	public float Attack;
	public float Defense;
	public float AttackSpeed = 1f;
	public float Range = 1.5f;
	public float Mana = 100f;
	public float Critical;
	public float Evasion;
	public int UltimateSkill;

	/// <summary>The constellation of a constellation dungeon; each has its map effect set, named after the member.</summary>
	public enum eConstellation
	{
		None,
		Aries,
		Taurus,
		Gemini,
		Cancer,
		Leo,
		Virgo,
		Libra,
		Scorpio,
		Sagittarius,
		Capricorn,
		Aquarius,
		Pisces,
		Max,
	}

	/// <summary>The hero line the creature belongs to; the winners cup bans heroes by it.</summary>
	public int UpgradeID;
}
