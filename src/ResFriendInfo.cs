using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The friend limits, read from the table Resources/FriendInfo.json (one row) on first use.
/// </summary>
public static class ResFriendInfo
{
	public static int MaxFriendMember;		// + 우정포인트의 최대 수량
	
	public static int MaxAcceptFriend;		// 받기 수락 최대 수량
	
	public static int GetSelfHeartCount;		// 우정포인트 요청
	
	public static int FriendStoryCoolTime;	// 다른 유저 방문 

	public static int DailyDelete_Max;		// 하루에 삭제 가능한 최대 횟수

	static ResFriendInfo()
	{
		foreach (Row r in ResourceManager.LoadTable<Row>("FriendInfo"))
		{
			MaxFriendMember = r.MaxFriendMember;
			MaxAcceptFriend = r.MaxAcceptFriend;
			GetSelfHeartCount = r.GetSelfHeartCount;
			FriendStoryCoolTime = r.FriendStoryCoolTime;
			DailyDelete_Max = r.DailyDelete_Max;
		}
	}

	class Row
	{
		public int MaxFriendMember, MaxAcceptFriend, GetSelfHeartCount, FriendStoryCoolTime, DailyDelete_Max;
	}
}
