/// <summary>
/// The guild settings: how long a found big boss stays (hours).
/// </summary>
public class ResGuildInfo
{
	public int iBigBossRemainTime_Find;
}
