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

	// guild war: the account's team (0-based), post and attacks left
	public int GuildWarTeamIndex;
	public eGuildWarRoll GuildWarRoll;
	public int GuildWarRemainCount;
}
