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
		Engine.RegisterScene(LoadingController.MainLobbyScene, BuildMainLobby);
		Prefabs.Register();
		RegisterBattles();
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

	/// <summary>The controller class of each battle mode; the other modes run the base GameController.</summary>
	static readonly System.Collections.Generic.Dictionary<eBattleMode, string> s_dicController = new System.Collections.Generic.Dictionary<eBattleMode, string>
	{
		{ eBattleMode.ARENA, "GameController_Arena" },
		{ eBattleMode.BIGBOSS, "GameController_BigBoss" },
		{ eBattleMode.CONSTELLATION, "GameController_Constellation" },
		{ eBattleMode.TUTORIAL, "GameController_Tutorial" },
		{ eBattleMode.ARENACUP, "GameController_ArenaCup" },
		{ eBattleMode.GUILDWAR, "GameController_Arena" },
		{ eBattleMode.PERSONALRAID, "GameController_BigBoss" },
	};

	/// <summary>A battle scene for each map of the table, with the controller of the map's mode.</summary>
	static void RegisterBattles()
	{
		foreach (ResMap rm in ResourceManager.LoadTable<ResMap>("Map"))
		{
			if (string.IsNullOrEmpty(rm.SceneName))
				continue;
			Engine.RegisterScene(rm.SceneName, () => BuildBattle(rm));
		}
	}

	/// <summary>The camera looking down on the ground, the spawn points (team × 100 + point; per team 5 points a row,
	/// 4 rows; a point's next one is the same slot a row on), the player's input and the controller.</summary>
	static void BuildBattle(ResMap map)
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		cam.AddComponent<Camera>().orthographicSize = 12f;
		cam.AddComponent<CameraMover>();
		GameObject ground = new GameObject("Ground");
		ground.layer = Utility.Game.GetLayer(Utility.Game.ECustomLayer.Navi);
		ground.AddComponent<BoxCollider>().size = new Vector3(400f, 0.01f, 400f);
		bool bArena = map.Mode == eBattleMode.ARENA || map.Mode == eBattleMode.ARENACUP || map.Mode == eBattleMode.GUILDWAR;
		for (int team = 0; team < 2; ++team)
			for (int i = 0; i < 20; ++i)
			{
				GameObject go = new GameObject("SpawnPoint_" + (team * 100 + i));
				go.tag = "SpawnPoint";
				SpawnPoint sp = go.AddComponent<SpawnPoint>();
				sp.Index = team * 100 + i;
				sp.NextMoveIndex = sp.Index + 5;
				// the arena's rows stand behind each other, the other modes' rows are the areas along the way
				float x = bArena ? (6f + (i / 5 - 1) * 3f) * (team == 0 ? -1f : 1f) : CameraMover.GetAreaPosition(i / 5).x + (team == 0 ? -6f : 6f);
				go.transform.position = new Vector3(x, 0f, (i % 5 - 2) * 3f);
			}
		new GameObject("PlayerController").AddComponent<PlayerController>();
		string strClass;
		System.Type type = s_dicController.TryGetValue(map.Mode, out strClass) ? typeof(GameController).Assembly.GetType(strClass) : null;
		new GameObject("GameController").AddComponent(type ?? typeof(GameController));
	}
}
