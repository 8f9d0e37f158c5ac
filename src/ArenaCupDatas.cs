using System.Collections.Generic;

/// <summary>
/// The winners cup screens' state: the player's cup state, the round shown and its standings,
/// the league bracket, the top leagues and the rewards.
/// </summary>
public class ArenaCupDatas : Singleton<ArenaCupDatas>
{
	public enum EUserState
	{
		None,
		Apply,
		Battle,
		Registered,
		CantBattle,
		Failed,
		NoApply,
		Visit,
	}

	/// <summary>The values are the server's cup status codes.</summary>
	public enum ECupStatus
	{
	}

	public EUserState eUserState;
	public ECupStatus eCupStatus;
	public ArenaCupInfo.EPeriod eCurPeriod;
	public ArenaCupInfo.ERoundState eCurRoundState;
	public ArenaCupInfo.ERoundState eLastRoundState;
	public ArenaCupInfo.ELeagueRank eLeagueRank;
	public int iLeagueGrade;
	public int iGroupNum;
	public List<ArenaCupUserInfo> ListUserInfo = new List<ArenaCupUserInfo>();
	public List<TournamentUserInfo> ListTournamentItemInfo = new List<TournamentUserInfo>();
	public List<ArenaCupLeagueInfo> ListArenaCupLeagueInfo = new List<ArenaCupLeagueInfo>();
	public List<ArenaCupRewardItem> ListArenaCupRewardItem = new List<ArenaCupRewardItem>();

	/// <summary>The cup applies the ban picks only to a player who has cleared 500 stages.</summary>
	public bool IsApplyBanSystem()
	{
		return Singleton<AccountInfo>.instance.stage.DicStageStar.Count >= 500;
	}
}
