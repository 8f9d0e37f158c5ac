/// <summary>
/// One row of a personal raid boss's ranking board.
/// </summary>
public class PersonalRaidRankInfo
{
	public long UserSeq;
	public int DbIndex;
	public int iLevel;
	public string strNickName;
	public string strGuildName;
	public int iHeroIndex;
	public int iHeroGrade;
	public int iHeroLevel;
	public int iHeroUpgrade;
	public int iFloor;
	public long lTime;
	public int iRank;
	public int iHeroDeathKnightLevel;

	/// <summary>Rank 1 first, unranked (0) rows last; equal ranks by floor (higher first), then time.</summary>
	public static int SortRank(PersonalRaidRankInfo a, PersonalRaidRankInfo b)
	{
		if (a.iRank != b.iRank)
			return (a.iRank <= 0 ? int.MaxValue : a.iRank).CompareTo(b.iRank <= 0 ? int.MaxValue : b.iRank);
		if (a.iFloor != b.iFloor)
			return b.iFloor.CompareTo(a.iFloor);
		return a.lTime.CompareTo(b.lTime);
	}
}
