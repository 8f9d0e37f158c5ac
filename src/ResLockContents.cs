/// <summary>
/// A row of the content lock table: the account level a content opens at, or a lock regardless of level.
/// </summary>
public class ResLockContents
{
	/// <summary>Names equal the eUI names of the lockable screens.</summary>
	public enum eContents
	{
		UI_HERO_SUMMON,
		UI_GUILD,
		UI_GUILDRAID,
		UI_SPELL_HOUSE,
		UI_ARENA,
		UI_TREASURE_HOUSE,
		UI_TREASURE_SHOP,
		UI_ACCOUNT_SKILL,
		UI_STAR_DUNGEON,
		UI_DESTINY_TEMPLE,
		UI_HERO_COMBINE,
		UI_PERSONALRAID,
		UI_GUILDWAR,
		UI_LABORATORY,
		UI_ARENA_CUP,
		UI_DEATH_KNIGHT,
		UI_HERO_CHALLENGE,
	}

	public eContents Contents;
	public int iOpenLevel;
	public bool bForceLock;
}
