using System.Collections.Generic;

/// <summary>
/// One hero of an account.
/// </summary>
public class HeroInfo
{
	public int heroIndex;

	// dungeons (issue 7)
	public int exp;

	public long uid;
	public int level = 1;
	public int grade = 1;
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

	public static class StringKey
	{
		public static string SkillLevel = "SkillLevel";
	}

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
}
