using System;
using System.Collections.Generic;

/// <summary>
/// The player's own winners cup record: league, this and next week's bans, round periods and the
/// points, ranks and match numbers of each round.
/// </summary>
public class ArenaCupInfo
{
	/// <summary>The cup league; the other values are the server's league codes.</summary>
	public enum ELeagueRank
	{
		BIT_NONE = 0,
	}

	/// <summary>The server's round codes: the number of players left, 100 for the application.</summary>
	public enum ERoundState
	{
		Final = 2,
		SemiFinals = 4,
		QuarterFinals = 8,
		RoundOf16 = 16,
		Apply = 100,
	}

	public enum EPeriod
	{
		Apply,
		RoundOf16,
		QuarterFinals,
		SemiFinals,
		Final,
	}

	public ELeagueRank eLeagueRank;
	public int iLeagueGrade;
	public ERoundState eLastRound;
	public int iRoundOf16GroupNum;
	public int iRoundOf16Point;
	public int iRoundOf16Rank;
	public int iQuarterFinalsMatchNum;
	public int iQuarterFinalsPoint;
	public int iSemiFinalsMatchNum;
	public int iSemiFinalsPoint;
	public int iFinalPoint;
	public Dictionary<EPeriod, DateTime[]> DicRoundPeriod = new Dictionary<EPeriod, DateTime[]>();
	int[] arrThisWeekBan = new int[2];
	int[] arrNextWeekBan = new int[2];

	/// <summary>The bans are UpgradeIDs of the heroes: the grade 5 one, then the grade 4 one.</summary>
	public void SetThisWeekBanPick(int iGrade5, int iGrade4)
	{
		arrThisWeekBan[0] = iGrade5;
		arrThisWeekBan[1] = iGrade4;
	}

	public void GetThisWeekBanPick(out int iBan1, out int iBan2)
	{
		iBan1 = arrThisWeekBan[0];
		iBan2 = arrThisWeekBan[1];
	}

	public void SetNextWeekBanPick(int iGrade5, int iGrade4)
	{
		arrNextWeekBan[0] = iGrade5;
		arrNextWeekBan[1] = iGrade4;
	}

	public void AddRoundPeriod(EPeriod ePeriod, DateTime dtStart, DateTime dtEnd)
	{
		DicRoundPeriod[ePeriod] = new DateTime[] { dtStart, dtEnd };
	}

	/// <summary>Copies the player's own entry of the round standings (ArenaCupDatas.ListUserInfo) into this record.</summary>
	public void UpdateMyUserInfo()
	{
		ArenaCupUserInfo my = Singleton<ArenaCupDatas>.instance.ListUserInfo.Find(x => x.uid == Singleton<NetWorkObject>.instance.m_UserSeq);
		if (my == null)
			return;
		eLastRound = my.eLastRound;
		iRoundOf16GroupNum = my.iRoundOf16GroupNum;
		switch (Singleton<ArenaCupDatas>.instance.eCurRoundState)
		{
		case ERoundState.RoundOf16:
			iRoundOf16Point = my.iCurPoint;
			iRoundOf16Rank = my.iCurRank;
			break;
		case ERoundState.QuarterFinals:
			iQuarterFinalsPoint = my.iCurPoint;
			iQuarterFinalsMatchNum = my.iMatchNum;
			break;
		case ERoundState.SemiFinals:
			iSemiFinalsPoint = my.iCurPoint;
			iSemiFinalsMatchNum = my.iMatchNum;
			break;
		case ERoundState.Final:
			iFinalPoint = my.iCurPoint;
			break;
		}
	}
}
