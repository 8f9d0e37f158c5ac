/// <summary>
/// One of the top cup leagues: its league, index within the league and rank.
/// </summary>
public class ArenaCupLeagueInfo
{
	public ArenaCupInfo.ELeagueRank eLeagueRank;
	public int iGradeIndex;
	public int iRank;

	public ArenaCupLeagueInfo(ArenaCupInfo.ELeagueRank eRank, int iIndex, int iRankNum)
	{
		eLeagueRank = eRank;
		iGradeIndex = iIndex;
		iRank = iRankNum;
	}
}
