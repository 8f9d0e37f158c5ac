/// <summary>
/// The automatic replay of battles: while it is on, a finished battle starts again by itself.
/// </summary>
public class AutoRestartManager : Singleton<AutoRestartManager>
{
	public bool bAutoOn;

	public bool IsAutoOn()
	{
		return bAutoOn;
	}
}
