/// <summary>
/// The map and battle mode chosen for the next battle load.
/// </summary>
public static class SceneController
{
	public static ResMap MapInfo;
	public static eBattleMode Mode;

	public static void SetMapInfo(ResMap rm, eBattleMode mode)
	{
		MapInfo = rm;
		Mode = mode;
	}
}
