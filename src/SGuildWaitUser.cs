/// <summary>
/// User waiting on a guild: ids, nickname, account level, hero stats, arena and raid ranks, connect
/// time.
/// </summary>
public struct SGuildWaitUser
{
	public long 	uid;
	public int 		db_index;
	public string 	nickName;
	public int      accountLevel;
	public int		heroIndex;
	public int		heroGrade;
	public int		heroUpgrade;
	public int		heroLevel;
	public byte		ArenaRank;
	public byte		RaidRank;
	public string	ConnectTime;
}
