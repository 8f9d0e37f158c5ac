/*
 * Tests logging in and handling server errors. It covers a guest login from Title, how a failed
 * reply reaches its callback, and which codes quit and which restart through Title. It also covers
 * resends, lobby messages for player mistakes, error texts, a failed library download and recovery
 * when the server is lost. Each test swaps packet handlers with GameServer.Server.On, either to
 * reply with an error or to return null and never reply. Requests go through the real
 * NetWorkObject while TestWorld.RunUntil drives frames. Confirm clicks the single popup's confirm
 * button after checking its text.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("World")]
public class StartTests
{
	[Fact]
	public void GuestLoginFromTitleKeepsSessionAndPicksListedServer()
	{
		GameServer.Server server = TestWorld.Login();
		NetWorkObject net = NetWorkObject.instance;
		// GetPacket hands back the auth packet that holds the login's reply, so the chosen server
		// can be read from it.
		NetWork_AuthCheck auth = (NetWork_AuthCheck)net.GetPacket(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH);

		Assert.NotEqual(0L, net.m_AuthSeq);
		Assert.False(string.IsNullOrEmpty(net.m_Token));
		NetWork_AuthCheck.SServer picked = auth.GetSelectServerInfo();
		Assert.Equal("127.0.0.1", picked.TcpURL);
		Assert.Equal(server.Port, picked.TcpPort);
		Assert.Equal(picked.UserSeq, net.m_UserSeq);
		// The account the server created for this user keeps the device's unique identifier.
		Assert.Equal(SystemInfo.deviceUniqueIdentifier, server.accounts.Find(net.m_UserSeq).strDeviceId);
		Assert.False(string.IsNullOrEmpty(AuthLinkInfo.GetPlatformSequence()));
		Assert.Same(net, Singleton<NetWorkObject>.instance);
	}

	static NetWork_AuthCheck FailAuth(GameServer.Server server, int code, NetworkDelegate cb)
	{
		// Every auth request now gets the given error code back. The packet is sent as a guest
		// with empty strings.
		server.On((int)PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH, (s, req) => GameServer.Reply.Error(code));
		NetWork_AuthCheck auth = (NetWork_AuthCheck)NetWorkObject.instance.GetPacket(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH, cb);
		auth.Send(AuthLinkInfo.EType.GUEST, "", "", "");
		return auth;
	}

	[Fact]
	public void FailedReplyGivesCodeToCallbackBeforeClearingThenExitsOrRestarts()
	{
		GameServer.Server server = TestWorld.Reset();
		int iFieldsSeen = -1;
		ErrorCode got = ErrorCode.SUCCESS;
		NetWork_AuthCheck auth = null;
		// auth is assigned before any reply arrives, so the callback can read auth.packet. Its
		// field count is above zero, which shows the callback runs before the packet is cleared.
		// After the confirm, the packet is empty and the callback is null.
		auth = FailAuth(server, 8001, c => { got = c; iFieldsSeen = auth.packet.Count; });
		Confirm("8001");
		Assert.True(Application.isQuitting);
		Assert.Equal((ErrorCode)8001, got);
		Assert.True(iFieldsSeen > 0);
		Assert.Empty(auth.packet);
		Assert.Null(auth.netCallback);

		// These three codes each start from a fresh world in the Loading scene. Each goes back to
		// Title and does not quit the application.
		foreach (ErrorCode code in new[] { ErrorCode.ERROR_ALREADY_PACKET, ErrorCode.ERROR_Restart_Server_Kick, ErrorCode.ERROR_NOT_EXIST_PARAM })
		{
			server = TestWorld.Reset();
			SceneManager.LoadScene("Loading");
			Engine.Step();
			got = ErrorCode.SUCCESS;
			FailAuth(server, (int)code, c => got = c);
			Confirm(((int)code).ToString());
			Assert.Equal(code, got);
			Assert.True(TestWorld.RunUntil(() => Scene == LoadingController.TitleScene), code.ToString());
			Assert.False(Application.isQuitting);
		}
	}

	[Fact]
	public void FailedReplyWithLocalizedTextOpensConfirmPopupAndStays()
	{
		GameServer.Server server = TestWorld.Reset();
		ErrorCode code = ErrorCode.ERROR_GameGold_shortage;
		// The error has localized text under the NET_ERROR key, so the reply opens a confirm popup
		// and the application keeps running.
		Assert.True(Localization.Exists(string.Format(NetWork_Base.NET_ERROR, (int)code)));
		bool bDone = false;
		FailAuth(server, (int)code, c => bDone = true);
		Assert.True(TestWorld.RunUntil(() => bDone));
		Engine.Step();
		Assert.NotNull(Object.FindObjectOfType<PopupMessagebox>());
		Assert.False(Application.isQuitting);
	}

	[Fact]
	public void ReSendSendsTheSameFieldsAgain()
	{
		GameServer.Server server = TestWorld.Reset();
		List<string> frames = new List<string>();
		// The handler records every request and never replies. It runs on the server's side, so
		// the list is locked when counted.
		server.On((int)PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH, (s, req) => { frames.Add(req.ToJsonString()); return null; });
		NetWork_AuthCheck auth = (NetWork_AuthCheck)NetWorkObject.instance.GetPacket(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH);
		auth.Send(AuthLinkInfo.EType.GUEST, "", "token", "header");
		auth.ReSend();
		Assert.True(TestWorld.RunUntil(() => { lock (frames) return frames.Count == 2; }));
		Assert.Equal(frames[0], frames[1]);
		// ReSend sends the same fields again, and the guest link type goes out as 0.
		Assert.Equal(0, JsonNode.Parse(frames[0])[packet_string.link_type].GetValue<int>());
	}

	static void AssertShownInLobby(string strText, ErrorCode code)
	{
		Assert.NotEqual(ErrorCode.SUCCESS, code);
		// After five frames the popup shows the given text and the active scene is still the
		// lobby.
		Engine.Step(5);
		Assert.Equal(strText, Object.FindObjectOfType<PopupMessagebox>().LbMessage.text);
		Assert.Equal(LoadingController.MainLobbyScene, Scene);
	}

	[Fact]
	public void PlayersMistakeShowsItsMessageAndStaysInTheLobby()
	{
		TestWorld.Login(true);
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		AssertShownInLobby("This player was not found.", TestWorld.Request<NetWork_Visit_User>(PacketCode.COMM_PROTOCOL_VISIT_USER, p => p.Send(999, 1)));
		// The first claim's result is not checked. It makes the second claim of the same quest
		// fail.
		TestWorld.Request<NetWork_QuestReward>(PacketCode.COMM_PROTOCOL_QUEST_REWARD, p => p.Send(1, 1));
		AssertShownInLobby("This reward cannot be claimed now.", TestWorld.Request<NetWork_QuestReward>(PacketCode.COMM_PROTOCOL_QUEST_REWARD, p => p.Send(1, 1)));
		AssertShownInLobby("This round does not exist.", TestWorld.Request<NetWork_WinnersCup_Round_Info>(PacketCode.COMM_PROTOCOL_WINNERSCUP_ROUND_INFO, p => p.Send(1, 1, 1, 5)));
	}

	[Fact]
	public void EveryErrorAServerAreaAnswersHasItsText()
	{
		// Each literal ERROR_ field in the server assembly, outside GameServer.Codes, must have a
		// NET_ERROR text. A failure names the type and the field.
		foreach (System.Type t in typeof(GameServer.Server).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (t != typeof(GameServer.Codes) && f.IsLiteral && f.Name.StartsWith("ERROR_"))
					Assert.True(Localization.Exists(string.Format(NetWork_Base.NET_ERROR, f.GetRawConstantValue())), t.Name + "." + f.Name);
	}

	[Fact]
	public void LibraryThatFailsToDownloadStillLetsTheLobbyLoad()
	{
		TestWorld.Reset();
		// The library URL points at a file that does not exist. The lobby still finishes loading,
		// and any recorded exception must be a DllNotFoundException.
		Singleton<VersionChecker>.instance.info.dllURL = "file:///no-such-folder/calc.dll";
		SceneManager.LoadScene(LoadingController.TitleScene);
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		Assert.All(Engine.exceptions, e => Assert.IsType<System.DllNotFoundException>(e));
	}

	static string Scene { get { return SceneManager.GetActiveScene().name; } }

	/// <summary>Runs frames until the one popup shows the text, then confirms it as the player would.</summary>
	static void Confirm(string strText)
	{
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<PopupMessagebox>() != null));
		// Assert.Single fails if more than one popup is open.
		PopupMessagebox box = Assert.Single(Object.FindObjectsOfType<PopupMessagebox>());
		Assert.Equal(strText, box.LbMessage.text);
		NGUITools.Click(box.BtConfirm.gameObject);
	}

	/// <summary>
	/// The new server uses the same port, so the client settings still point at it.
	/// </summary>
	static void RestartServer(int iPort)
	{
		TestWorld.server.Stop();
		TestWorld.server = new GameServer.Server();
		TestWorld.server.Start(iPort);
	}

	[Fact]
	public void LostServerRestartsThroughTitleAndLogsInAgain()
	{
		int iPort = TestWorld.Login(true).Port;
		// The visit never gets a reply, and the reward is answered with the kick error. The game
		// confirms that code, goes back through Title and logs in to the lobby again.
		TestWorld.server.On((int)PacketCode.COMM_PROTOCOL_VISIT_USER, (s, req) => null);
		TestWorld.server.On((int)PacketCode.COMM_PROTOCOL_QUEST_REWARD, (s, req) => GameServer.Reply.Error((int)ErrorCode.ERROR_Restart_Server_Kick));
		NetWork_Visit_User visit = (NetWork_Visit_User)NetWorkObject.instance.GetPacket(PacketCode.COMM_PROTOCOL_VISIT_USER);
		visit.Send(1, 1);
		TestWorld.Request<NetWork_QuestReward>(PacketCode.COMM_PROTOCOL_QUEST_REWARD, p => p.Send(1, 1));
		Confirm("9002");
		Assert.True(TestWorld.RunUntil(() => Scene == LoadingController.TitleScene));
		Assert.True(TestWorld.RunUntil(() => Scene == LoadingController.MainLobbyScene));

		// The visit that waited through the restart is sent again; the server goes while it and a reward wait: one popup.
		ErrorCode got = ErrorCode.SUCCESS;
		// A second visit packet gets the callback. Both it and a reward are waiting when the
		// server stops, yet only one popup appears, and the visit's callback gets
		// ERROR_Restart_Start.
		NetWorkObject.instance.GetPacket(PacketCode.COMM_PROTOCOL_VISIT_USER, c => got = c);
		visit.Send(1, 1);
		TestWorld.server.On((int)PacketCode.COMM_PROTOCOL_QUEST_REWARD, (s, req) => null);
		((NetWork_QuestReward)NetWorkObject.instance.GetPacket(PacketCode.COMM_PROTOCOL_QUEST_REWARD)).Send(1, 1);
		TestWorld.server.Stop();
		Confirm("9000");
		Assert.Equal(ErrorCode.ERROR_Restart_Start, got);

		// Title fails to log in, shows the code again and waits for the confirm while the server is down.
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<PopupMessagebox>() != null));
		TitleController title = Object.FindObjectOfType<TitleController>();
		Assert.NotNull(title);
		// For 30 frames with the server down, the same TitleController stays in place until the
		// confirm. The server is then started again on the same port.
		Engine.Step(30);
		Assert.Same(title, Object.FindObjectOfType<TitleController>());
		TestWorld.server = new GameServer.Server();
		TestWorld.server.Start(iPort);
		Confirm("9000");
		Assert.True(TestWorld.RunUntil(() => Scene == LoadingController.TitleScene));
		Assert.True(TestWorld.RunUntil(() => Scene == LoadingController.MainLobbyScene));

		// Lost while nothing waits: the game restarts all the same.
		RestartServer(iPort);
		Confirm("9000");
		Assert.True(TestWorld.RunUntil(() => Scene == LoadingController.TitleScene));
		Assert.True(TestWorld.RunUntil(() => Scene == LoadingController.MainLobbyScene));
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_Visit_User>(PacketCode.COMM_PROTOCOL_VISIT_USER, p => p.Send(1, 1)));
	}
}
