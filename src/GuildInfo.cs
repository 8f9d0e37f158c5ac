/// <summary>
/// The account's guild (uid 0: none).
/// </summary>
public class GuildInfo
{
	public long uid;
	public string name = string.Empty;
}
