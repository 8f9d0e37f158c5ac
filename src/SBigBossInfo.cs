/// <summary>
/// The guild's big boss: the continent it appeared on and its state.
/// </summary>
public class SBigBossInfo
{
	public enum eStatus
	{
		None = 0,
		Find = 1,
		Dead = 2,
	}

	public int iContinent;
	public eStatus Status;

	/// <summary>A found boss can be fought.</summary>
	public bool IsCanEnter { get { return Status == eStatus.Find; } }
}
