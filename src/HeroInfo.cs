/// <summary>
/// One hero of an account.
/// </summary>
public class HeroInfo
{
	public int heroIndex;

	// dungeons (issue 7)
	public int exp;
	public int level;
}
