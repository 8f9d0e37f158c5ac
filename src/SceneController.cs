/// <summary>
/// The map and battle mode chosen for the next battle load.
/// </summary>
public static class SceneController
{
	/// <summary>Any scene but the title, loading and lobby scenes is a battle.</summary>
	public static bool IsBattleScene
	{
		get
		{
			string name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
			return name != LoadingController.TitleScene && name != LoadingController.LoadingScene && name != LoadingController.MainLobbyScene;
		}
	}

	public static ResMap MapInfo;
	public static eBattleMode Mode;

	public static void SetMapInfo(ResMap rm, eBattleMode mode)
	{
		MapInfo = rm;
		Mode = mode;
	}
}
