using System.Collections.Generic;
using Chart;

/// <summary>
/// One hero of an account.
/// </summary>
public class HeroInfo
{
	public int heroIndex;

	public static class StringKey
	{
		public static string SkillLevel = "SkillLevel";
	}

	public long uid;
	public int level = 1;
	public int grade = 1;
	public int awakening;
	public int transcendLevel;
	public int upgrade;
	public int DeathKnightLevel;
	/// <summary>A hero held back (locked by its owner) leaves the lists it would fill as they were.</summary>
	public bool IsHoldHero;
	/// <summary>The stat points put into the hero's stat mastery.</summary>
	public Dictionary<UnitStat.EUnitStat, float> DicStatMastery = new Dictionary<UnitStat.EUnitStat, float>();
	public Dictionary<long, EquipmentInfo> DicItems { get; set; }

	public HeroInfo()
	{
	}

	public HeroInfo(long InUID, int iResIndex)
	{
		uid = InUID;
		heroIndex = iResIndex;
	}

	/// <summary>Every skill of a hero is at its grade.</summary>
	public virtual int GetSkillLevel(int index)
	{
		return grade;
	}

	public float GetStatMasteryValue(UnitStat.EUnitStat eStat)
	{
		float fValue;
		return DicStatMastery.TryGetValue(eStat, out fValue) ? fValue : 0f;
	}

	/// <summary>The grade the creature is born with; 0 for an unknown creature.</summary>
	public static int GetHeroBirthGrade(int iHeroIndex)
	{
		ResCreature rc = Singleton<ResourceManager>.instance.GetResCreature(iHeroIndex);
		return rc != null ? rc.BirthGrade : 0;
	}

	/// <summary>Lower grade first, then lower level.</summary>
	public static int CompareGradeFunc(HeroInfo a, HeroInfo b)
	{
		return a.grade != b.grade ? a.grade.CompareTo(b.grade) : a.level.CompareTo(b.level);
	}

	public static int CompareHeroBirthGradeFunc(HeroInfo a, HeroInfo b)
	{
		return GetHeroBirthGrade(a.heroIndex).CompareTo(GetHeroBirthGrade(b.heroIndex));
	}
	public int exp;

	/// <summary>What the hero drops when it dies in battle.</summary>
	public List<int> listDeadDropItem = new List<int>();

	public void AddDeadDropItem(int itemId)
	{
		listDeadDropItem.Add(itemId);
	}

	/// <summary>The awakened title of that hero (localization HeroAwake_index).</summary>
	public static string GetHeroAwake(int heroIndex)
	{
		return Localization.Get("HeroAwake_" + heroIndex);
	}
}
