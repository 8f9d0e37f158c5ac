using System;
using System.Collections.Generic;

/// <summary>
/// The account's personal (solo boss) raid: the boss fought, its state, records and ranking board.
/// </summary>
public class PersonalRaidInfo
{
	/// <summary>The server's record of one boss.</summary>
	public class ServerRecord
	{
		public int iClearLevel;
		public int iFloor;
		public long lTime;

		public void Set(int clearLevel, int floor, long time)
		{
			iClearLevel = clearLevel;
			iFloor = floor;
			lTime = time;
		}
	}

	public int clearCount;
	public SBigBossInfo.eStatus Status;
	public int iBossIndex;
	public DateTime DtEndTime;
	public int iRankFloor;
	public long lRankTime;
	public int iLastFloor;
	public long lLastTime;
	public int iLastGrade;
	public int iLastRank;
	public List<PersonalRaidRankInfo> ListRankInfo = new List<PersonalRaidRankInfo>();
	Dictionary<int, ServerRecord> DicRecord = new Dictionary<int, ServerRecord>();

	/// <summary>The record of a boss (index above 0), made on first use; null for no boss.</summary>
	public ServerRecord GetServerRecord(int iBoss)
	{
		if (iBoss <= 0)
			return null;
		ServerRecord rec;
		if (!DicRecord.TryGetValue(iBoss, out rec))
			DicRecord[iBoss] = rec = new ServerRecord();
		return rec;
	}
}
