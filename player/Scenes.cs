using UnityEngine;

/// <summary>
/// Unity's part of the scenes: the root objects each scene starts with (the scene files themselves are
/// not written). The engine stand-in adds the UI root to every scene.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene(LoadingController.TitleScene, () => new GameObject("Title").AddComponent<TitleController>());
		Engine.RegisterScene(LoadingController.LoadingScene, () => new GameObject("Loading").AddComponent<LoadingController>());
		Engine.RegisterScene(LoadingController.MainLobbyScene, () => new GameObject("MainLobby").AddComponent<MainLobbyController>());
		Engine.RegisterScene(LoadingController.LoadingScene, () => new GameObject("Loading").AddComponent<LoadingController>());
		Engine.RegisterScene(LoadingController.MainLobbyScene, BuildMainLobby);
		Prefabs.Register();
	}

	/// <summary>The lobby's inspector values are set before it wakes: its 3D lobby prefab is the one that holds the
	/// town map (a placeholder prefab carries the behaviour of its name).</summary>
	static void BuildMainLobby()
	{
		GameObject go = new GameObject("MainLobby");
		go.SetActive(false);
		MainLobbyController mlc = go.AddComponent<MainLobbyController>();
		mlc.ui3DPrefabName = typeof(LobbyMapController2D).Name;
		go.SetActive(true);
	}
}
