using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("World")]
public class WorldCollection { }

/// <summary>
/// A fresh world for a test: the engine reset, the scenes of the start registered, and a server stand-in
/// in-process on a free port that the client's settings point at.
/// </summary>
public static class TestWorld
{
	public static GameServer.Server server;

	public static GameServer.Server Reset()
	{
		if (server != null)
			server.Stop();
		Engine.Reset();
		Engine.PlayerPrefsPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-prefs-" + Environment.ProcessId + ".json");
		MainLobbyController.StackOpenUI = new System.Collections.Generic.Stack<SUIState>();
		TutorialManager.isTutorial = false;
		WaitingIndicator.PlayIndicator = false;
		Popup_DestinyRandomBox.isGambling = false;
		UIHeroMngMain.IsVisit = false;
		LoadingController.SetLoadSceneInfo(null);
		UILoading.PrevSpriteName = string.Empty;
		PlayerPrefs.DeleteAll();
		server = new GameServer.Server();
		int port = server.Start(0);
		Scenes.Register();
		Singleton<VersionChecker>.instance.serverHost = "127.0.0.1";
		Singleton<VersionChecker>.instance.serverPort = port;
		return server;
	}

	/// <summary>Reset, then log in from the Title scene, as the game starts: as a guest, or as the seed user whose
	/// platform seq the device keeps from an earlier login.</summary>
	public static GameServer.Server Login(bool bToLobby = false, string strPlatformSeq = null)
	{
		Reset();
		if (strPlatformSeq != null)
			AuthLinkInfo.SetPlatformSequence(strPlatformSeq);
		SceneManager.LoadScene(LoadingController.TitleScene);
		Assert.True(RunUntil(() => SceneManager.GetActiveScene().name == (bToLobby ? LoadingController.MainLobbyScene : LoadingController.LoadingScene)));
		return server;
	}

	/// <summary>Sends through the real NetWorkObject and runs frames until the callback has the result.</summary>
	public static ErrorCode Request<T>(PacketCode code, Action<T> send) where T : NetWork_Base
	{
		ErrorCode? result = null;
		T packet = (T)Singleton<NetWorkObject>.instance.GetPacket(code, c => result = c, 0f);
		send(packet);
		Assert.True(RunUntil(() => result.HasValue), "no reply to " + code);
		return result.Value;
	}

	/// <summary>Runs frames until cond holds, giving the server real time between frames; false after 30 s.</summary>
	public static bool RunUntil(Func<bool> cond, float fRealSeconds = 30f)
	{
		System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
		while (!cond())
		{
			if (watch.Elapsed.TotalSeconds > fRealSeconds)
				return false;
			Engine.Step();
			System.Threading.Thread.Sleep(1);
		}
		return true;
	}
}
