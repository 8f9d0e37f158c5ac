/// <summary>
/// A Kakao group chat room the player is in.
/// </summary>
public class KakaoChatInfo
{
	public long id;
	public string title = string.Empty;
	public int memberCount;
}
