using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Static fields stay 0 until something assigns them, so every limit reads zero before then.
/// </summary>
public static class ResFriendInfo
{
	public static int MaxFriendMember;		// + 우정포인트의 최대 수량
	
	public static int MaxAcceptFriend;		// 받기 수락 최대 수량
	
	public static int GetSelfHeartCount;		// 우정포인트 요청
	
	public static int FriendStoryCoolTime;	// 다른 유저 방문 

	public static int DailyDelete_Max;		// 하루에 삭제 가능한 최대 횟수
}
