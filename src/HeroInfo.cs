/// <summary>
/// One hero of an account.
/// </summary>
public class HeroInfo
{
	public int heroIndex;

	// dungeons (issue 7)
	public int exp;
	public int level;

	/// <summary>The awakened title of that hero (localization HeroAwake_index).</summary>
	public static string GetHeroAwake(int heroIndex)
	{
		return Localization.Get("HeroAwake_" + heroIndex);
	}
}
