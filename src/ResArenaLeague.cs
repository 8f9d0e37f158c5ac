/// <summary>
/// The arena leagues, lowest first.
/// </summary>
public class ResArenaLeague
{
	public enum eLeague { Bronze, Silver, Gold, Platinum, Diamond, Master }
}
