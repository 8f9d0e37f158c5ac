/// <summary>
/// One hero of an account.
/// </summary>
public class HeroInfo
{
	public int heroIndex;
}
