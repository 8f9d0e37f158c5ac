/// <summary>
/// The account's guild (uid 0: none).
/// </summary>
public class GuildInfo
{
	public long uid;
	public string name = string.Empty;

	public SBigBossInfo BigBossInfo = new SBigBossInfo();
	/// <summary>The guild's board posts, oldest first.</summary>
	public System.Collections.Generic.List<SGuildPost> ListPost = new System.Collections.Generic.List<SGuildPost>();
}
