/// <summary>
/// One entrant of a cup league's bracket.
/// </summary>
public class TournamentUserInfo
{
	public long uid;
	public string userName;
	public int iRoundOf16GroupNum;
	public int iQuarterFinalsMatchNum;
	public int iSemiFinalsMatchNum;
	public int iTrophyPoint;
	public ArenaCupInfo.ERoundState lastRound;
}
