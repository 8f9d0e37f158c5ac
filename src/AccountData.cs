/// <summary>
/// The account's own values (AccountInfo.account).
/// </summary>
public class AccountData
{
	public string Nickname = string.Empty;
	public int Level;
	public int Exp;
	public int Gold;

	// guild war: the account's team (0-based), post and attacks left
	public int GuildWarTeamIndex;
	public eGuildWarRoll GuildWarRoll;
	public int GuildWarRemainCount;

	public int AccountScorePoint;
	public int GameKey;
	public int Crystal;
	const int iBaseMaxGameKey = 100;
	public int MaxGameKey = iBaseMaxGameKey;

	/// <summary>Recomputes the maximums that account enhancements raise.</summary>
	public void UpdateMaxValue()
	{
		MaxGameKey = iBaseMaxGameKey + (int)Singleton<AccountInfo>.instance.AccountEnchant.GetValue(ResGlobalBuff.eClass.Maxkey_Up);
	}
}
