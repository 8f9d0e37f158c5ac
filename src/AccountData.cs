/// <summary>
/// The account's own values (AccountInfo.account).
/// </summary>
public class AccountData
{
	public string Nickname = string.Empty;
	public int Level;
	public int Exp;
	public int Gold;
	public int Crystal;

	// dungeons (issue 7)
	public int GameKey;
	public int GameKeyMax;
	public int BattleStone;
	public int constellationEnterCount;
	public int constellationResetCount;
	public int AccountScorePoint;

	/// <summary>A level holds at most 20 keys plus one per level.</summary>
	public void UpdateMaxValue()
	{
		GameKeyMax = 20 + Level;
	}
	// guild war: the account's team (0-based), post and attacks left
	public int GuildWarTeamIndex;
	public eGuildWarRoll GuildWarRoll;
	public int GuildWarRemainCount;
}
