using System.Collections.Generic;

/// <summary>
/// One entrant of a cup round's standings; DetailInfo holds what the player sees of a target.
/// </summary>
public class ArenaCupUserInfo
{
	public struct SDetailInfo
	{
		public int canAtkCount;
		public int bestHitScore;
		public Dictionary<long, HeroInfo> DicHeros;
		public PartyInfo.Formation eFormation;
		public long lLeaderHeroSeq;
		public int party_ver;
		public long[] HeroSeq;
		public KabbalahInfo mKabbalahInfo;
	}

	/// <summary>One hero of the entrant's party as the standings show it.</summary>
	public struct SHeroInfo
	{
		public int iHeroIndex;
		public int iPartySlot;
		public int iGrade;
		public int iLevel;
		public int iHeroEv;
		public int iDeathknightFloor;

		public SHeroInfo(int heroIndex, int partySlot, int grade, int level, int heroEv, int deathknightFloor)
		{
			iHeroIndex = heroIndex;
			iPartySlot = partySlot;
			iGrade = grade;
			iLevel = level;
			iHeroEv = heroEv;
			iDeathknightFloor = deathknightFloor;
		}

		public static int ComparePartySlot(SHeroInfo a, SHeroInfo b)
		{
			return a.iPartySlot.CompareTo(b.iPartySlot);
		}
	}

	public long uid;
	public int db_index;
	public string userName;
	public int iLevel;
	public int iArenaGrade;
	public ArenaCupInfo.ERoundState eLastRound;
	public int iRoundOf16GroupNum;
	public int iCurPoint;
	public int iCurRank;
	public int iMatchNum;
	public SDetailInfo DetailInfo;
	public List<SHeroInfo> ListHeroInfo = new List<SHeroInfo>();

	public static int CompareMatchNum(ArenaCupUserInfo a, ArenaCupUserInfo b)
	{
		return a.iMatchNum.CompareTo(b.iMatchNum);
	}
}
