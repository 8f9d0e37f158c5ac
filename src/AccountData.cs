using System;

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

	public int GameKey;
	public int GameKeyMax;
	public int BattleStone;
	public int BattleStoneMax;
	public int Clearticket;
	public int HeroDungeonTicket;
	public DateTime HeroDungeonTicketChargeTime;
	public int constellationEnterCount;
	public int constellationResetCount;
	public int AccountScorePoint;

	/// <summary>The key and battle stone maxima of the account's level (AccountLevel table) and its enhancements; unchanged for a level with no row.</summary>
	public void UpdateMaxValue()
	{
		ResAccountLevel res = Singleton<ResourceManager>.instance.GetAccountLevel(Level);
		if (res == null)
			return;
		GameKeyMax = res.key_max + (int)Singleton<AccountInfo>.instance.AccountEnchant.GetValue(ResGlobalBuff.eClass.Maxkey_Up);
		BattleStoneMax = res.battle_stone_max;
	}
	// guild war: the account's team (0-based), post and attacks left
	public int GuildWarTeamIndex;
	public eGuildWarRoll GuildWarRoll;
	public int GuildWarRemainCount;
}
