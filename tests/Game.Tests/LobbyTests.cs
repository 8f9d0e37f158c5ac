/*
 * Runs the game's boot path from login through loading into the main lobby, then checks lobby
 * behaviour. The tests cover loading progress and tips, a late event-map reply, the seeded guest
 * account, the back key, the UI stack, user visits, the tutorial jump and garbage collection
 * counting. Most tests go through EnterLobby, which waits for bCompleteRefresh and then steps
 * extra frames so later assertions see a settled lobby. Several tests end by checking
 * Engine.exceptions, so errors raised inside frames still fail the test.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("World")]
public class LobbyTests
{
	/// <summary>Title, Loading and MainLobby as the game runs them, until the enter-lobby refresh is complete.</summary>
	static MainLobbyController EnterLobby()
	{
		TestWorld.Login();
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		Engine.Step(20);
		return MainLobbyController.mc;
	}

	static void PressEscape()
	{
		Input.PressKey(KeyCode.Escape);
		Engine.Step(2);
	}

	static PopupMessagebox OpenPopup()
	{
		// Returns null when no message box is open, which the back-key test uses to see a popup
		// closed.
		return Object.FindObjectOfType<PopupMessagebox>();
	}

	[Fact]
	public void LoadingShowsProgressThenLobbyIsBuiltAndRefreshed()
	{
		TestWorld.Login();
		UILoading ui = Object.FindObjectOfType<UILoading>();
		Assert.NotNull(ui);
		// Progress must pass 0.3 while the loading screen is still up, and its tip line starts
		// with "Tip:".
		Assert.True(TestWorld.RunUntil(() => ui.Progress.value > 0.3f));
		Assert.StartsWith("Tip:", ui.LbTip.text);
		// Once the main lobby scene is active, LocalDF has started and the CalculateGame instance
		// reports loaded.
		Assert.True(TestWorld.RunUntil(() => SceneManager.GetActiveScene().name == LoadingController.MainLobbyScene));
		Assert.True(((IDFManager.instance.iDF) as LocalDF).bStarted);
		Assert.True(((CalculateGame)CalculateGameManager.instance.GetCalculateGame()).bLoaded);

		MainLobbyController mc = MainLobbyController.mc;
		Assert.True(TestWorld.RunUntil(() => mc.bCompleteRefresh));
		Engine.Step(10);
		// Ten frames after the refresh the loading controller is gone. The lobby, map root, name,
		// level, gold and mail labels then show the guest account.
		Assert.Null(Object.FindObjectOfType<LoadingController>());
		Assert.Equal(eUI.UI_LOBBY, MainLobbyController.GetCurrentUI());
		Assert.True(mc.lobby.cachedGameObject.activeInHierarchy);
		Assert.True(mc.MapController2D.MapRoot.activeSelf);
		Assert.Equal("Guest", mc.lobby.uiAccount.LbName.text);
		Assert.Equal("Lv.1", mc.lobby.uiAccount.LbLevel.text);
		Assert.Equal("10000", mc.TopInfo.LbGold.text);
		Assert.True(mc.TopInfo.MailBoxNew.activeSelf);
		Assert.False(mc.lobby.BtArenaCup.gameObject.activeSelf);
		Assert.Equal("bgm_lobby", Singleton<MusicManager>.instance.strPlaying);
		// The event map list can arrive after the refresh, so it is awaited on its own.
		Assert.True(TestWorld.RunUntil(() => Singleton<AccountInfo>.instance.stage.ListEventMapInfo.Count == 1));
		Assert.Equal(1, Singleton<RedFrescaInfo>.instance.GetCount(ResRedFrescaCondition.eAction.FirstMainLobby));
		Assert.False(WaitingIndicator.PlayIndicator);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EventMapReplyAfterTheRefreshLeavesItComplete()
	{
		GameServer.Session held = null;
		// The server handler keeps the session and returns null, holding back the event-map reply
		// until the lobby has finished refreshing.
		TestWorld.Login().On((int)PacketCode.COMM_PROTOCOL_LOAD_EVENT_MAP, (s, req) => { held = s; return null; });
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh && held != null));
		JsonObject reply = GameServer.Reply.Ok();
		reply["431"] = new JsonArray(new JsonObject { ["540"] = 2, ["102"] = "2020-01-01 00:00:00", ["543"] = "2099-01-01 00:00:00" });
		// The held reply is pushed late and adds one event map, and bCompleteRefresh must still be
		// set five frames later.
		held.Push((int)PacketCode.COMM_PROTOCOL_LOAD_EVENT_MAP, reply);
		Assert.True(TestWorld.RunUntil(() => Singleton<AccountInfo>.instance.stage.ListEventMapInfo.Count == 1));
		Engine.Step(5);
		Assert.True(MainLobbyController.mc.bCompleteRefresh);
	}

	[Fact]
	public void GuestLoginBringsTheWholeAccountAndTheTopBarFollowsGold()
	{
		MainLobbyController mc = EnterLobby();
		AccountInfo ai = Singleton<AccountInfo>.instance;
		// Checks the guest account delivered with login: heroes, items, party slots, currencies,
		// pictorial, stage stars, story progress, dice, online rewards and raid boss.
		Assert.Equal(6, ai.Heroes.Count);
		Assert.Equal(3, ai.Heroes[1].awakening);
		Assert.Equal(6, ai.Items.Count);
		Assert.Equal(new long[] { 1, 2, 0, 0, 0 }, ai.PartyManager.party.SlotUID);
		Assert.Equal(new[] { 100, 20, 30, 10, 20 }, new[] { ai.account.Crystal, ai.account.GameKey, ai.account.GameKeyMax, ai.account.Clearticket, ai.account.AccountScorePoint });
		Assert.Equal(2, ai.Pictorial.DicBookData[7].iAwaken);
		Assert.Equal(3, ai.stage.DicStageStar[1001]);
		Assert.Equal(2, ai.stage.GetStory_SubStage(1, ResMap.eDifficulty.Normal));
		Assert.Equal(2, SingletonTemplate<DestinyDiceCtrl>.Instance.sNormalDice);
		Assert.Equal(new[] { 3, 4 }, ai.DicOnlineReward.Keys);
		Assert.Equal(60, ai.DicOnlineReward[4].reward_time);
		Assert.Equal(1, ai.PersonalRaid.iBossIndex);

		// Combining heroes 3 and 4 takes gold from 10000 to 9000 on the server. One frame later
		// the top bar shows 9000, so it follows gold from replies.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_HeroCombine>(PacketCode.COMM_PROTOCOL_HERO_COMBINE, p => { p.isTableData = true; p.Send(1, new long[] { 3, 4 }); }));
		Engine.Step();
		Assert.Equal("9000", mc.TopInfo.LbGold.text);
	}

	[Fact]
	public void BackKeyClosesPopupThenAsksToExitAndYesQuits()
	{
		MainLobbyController mc = EnterLobby();
		// A menu that is not open yet shows a message box. Escape closes it and the lobby stays
		// the current UI.
		mc.OpenMenu(eUI.UI_DEATH_KNIGHT);
		Assert.Equal("This content is not open yet.", OpenPopup().LbMessage.text);
		Assert.True(OpenPopup().BtConfirm.gameObject.activeSelf);
		PressEscape();
		Assert.Null(OpenPopup());
		Assert.Equal(eUI.UI_LOBBY, MainLobbyController.GetCurrentUI());

		// While the tutorial flag is set, Escape opens nothing.
		TutorialManager.isTutorial = true;
		PressEscape();
		Assert.Null(OpenPopup());
		TutorialManager.isTutorial = false;

		int iEscapes = 0;
		// A set EscapeFunc takes the key in place of the quit prompt. Once it is cleared, Escape
		// asks to quit: No keeps the app running and Yes sets Application.isQuitting.
		mc.EscapeFunc = () => ++iEscapes;
		PressEscape();
		Assert.Equal(1, iEscapes);
		Assert.Null(OpenPopup());
		mc.EscapeFunc = null;

		PressEscape();
		Assert.Equal("Do you want to quit the game?", OpenPopup().LbMessage.text);
		NGUITools.Click(OpenPopup().BtNo.gameObject);
		Assert.False(Application.isQuitting);
		PressEscape();
		NGUITools.Click(OpenPopup().BtYes.gameObject);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void OpenMenuSwapsScreensAndPopUIStackGoesBack()
	{
		MainLobbyController mc = EnterLobby();
		// OpenMenu swaps the lobby and map out for the hero screen, which lists one entry per
		// account hero, hides the account label and sets the title.
		mc.OpenMenu(eUI.UI_HERO);
		UIHeroMng hero = (UIHeroMng)mc.GetUI(eUI.UI_HERO);
		Assert.True(TestWorld.RunUntil(() => hero.gameObject.activeSelf));
		Assert.Equal(Singleton<AccountInfo>.instance.Heroes.Count, hero.GridHeroes.transform.childCount);
		Assert.False(hero.LbAccountInfo.gameObject.activeSelf);
		Assert.Equal(eUI.UI_HERO, MainLobbyController.GetCurrentUI());
		Assert.Equal("Heroes", mc.TopInfo.LbTitle.text);
		Assert.False(mc.lobby.cachedGameObject.activeSelf);
		Assert.False(mc.MapController2D.MapRoot.activeSelf);
		// Thirty frames let the screen transition finish before Escape is pressed.
		Engine.Step(30);

		PressEscape();
		Assert.True(TestWorld.RunUntil(() => mc.lobby.cachedGameObject.activeSelf));
		// Unity's overloaded equality makes a destroyed object compare equal to null, so this
		// checks the hero screen was destroyed on going back.
		Assert.True(hero == null);
		Assert.Equal(eUI.UI_LOBBY, MainLobbyController.GetCurrentUI());
		Assert.Contains(Singleton<SoundManager>.instance.listPlayed, p => p.Value == SoundKeys.sound_lobby_touch_close);
		Engine.Step(30);
		// With only the lobby left, PopUIStack has nothing to pop and returns false.
		Assert.False(mc.PopUIStack());

		ResMap map = Singleton<ResourceManager>.instance.GetResMap(1000);
		// Opening the party screen for a map records the map and mode on SceneController and makes
		// the passed screen current. PopUIStack then returns true and leads back to the lobby,
		// with the hero screen still present.
		mc.OpenBattlePartyMng(map, eBattleMode.TREASURE, eUI.UI_HERO);
		Assert.Same(map, SceneController.MapInfo);
		Assert.Equal(eBattleMode.TREASURE, SceneController.Mode);
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.GetCurrentUI() == eUI.UI_HERO && !mc.lobby.cachedGameObject.activeSelf));
		Engine.Step(30);
		Assert.True(mc.PopUIStack());
		Assert.True(TestWorld.RunUntil(() => mc.lobby.cachedGameObject.activeSelf));
		Assert.NotNull(mc.GetUI(eUI.UI_HERO) as UIHeroMng);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void VisitIgnoresOwnSeqAndOpensHeroScreenWithTheVisitedUser()
	{
		MainLobbyController mc = EnterLobby();
		// Visiting the player's own user seq is ignored: IsVisit stays false and the lobby stays
		// current.
		mc.DoVisitUser(Singleton<NetWorkObject>.instance.m_UserSeq, 1);
		Engine.Step(30);
		Assert.False(UIHeroMngMain.IsVisit);
		Assert.Equal(eUI.UI_LOBBY, MainLobbyController.GetCurrentUI());

		// Visiting user 1 opens the friend-visit hero screen with that user's level and name and
		// the hero grid hidden. Escape returns to the lobby and clears IsVisit.
		mc.DoVisitUser(1, 1);
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.GetCurrentUI() == eUI.UI_FRIENDVIST));
		UIHeroMng hero = (UIHeroMng)mc.GetUI(eUI.UI_FRIENDVIST);
		Assert.True(TestWorld.RunUntil(() => hero.gameObject.activeSelf));
		Assert.Equal("Lv.10 Tester", hero.LbAccountInfo.text);
		Assert.False(hero.GridHeroes.gameObject.activeSelf);
		Engine.Step(30);
		PressEscape();
		Assert.True(TestWorld.RunUntil(() => mc.lobby.cachedGameObject.activeSelf));
		Assert.False(UIHeroMngMain.IsVisit);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void TutorialJumpLoadsMapModelsThenItsScene()
	{
		EnterLobby();
		// The Tutorial scene is registered with the engine so the jump has a scene to load.
		Engine.RegisterScene("Tutorial", () => new GameObject("TutorialScene"));
		// The jump shows the loading screen with map 1000, tutorial mode and the tutorial
		// background. It pools both monster models and then loads the Tutorial scene. Moving back
		// to the lobby must finish a fresh refresh.
		LoadingController.DirectlyMoveToTutorial();
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<UILoading>() != null));
		Assert.Equal(1000, LoadingController.LoadMapInfo.index);
		Assert.Equal(eBattleMode.TUTORIAL, SceneController.Mode);
		Assert.Equal("Hero_Page", UILoading.PrevSpriteName);
		Assert.Equal("Loading_Tutorial", Object.FindObjectOfType<UILoading>().SpBackGround.spriteName);
		Assert.True(TestWorld.RunUntil(() => GameObject.Find("TutorialScene") != null));
		Assert.NotNull(MeshPool.instance.transform.Find("Monster_2001(Clone)"));
		Assert.NotNull(MeshPool.instance.transform.Find("Monster_2002(Clone)"));
		Assert.Equal("Tutorial", Singleton<CustomAssetBundleManager>.instance.strLevelName);

		LoadingController.DirectlyMoveToMainLobby();
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void GarbageCollectRunsEveryCycleOrWhenForced()
	{
		TestWorld.Reset();
		// From a count of 0, an unforced call adds one only when garbageCycle is positive; a cycle
		// of 0 leaves 0. A forced call sets the counter back to 0.
		LoadingController.sGarbageCount = 0;
		LoadingController.GarbageCollect(false);
		Assert.Equal(Singleton<VersionChecker>.instance.garbageCycle > 0 ? 1 : 0, LoadingController.sGarbageCount);
		LoadingController.GarbageCollect(true);
		Assert.Equal(0, LoadingController.sGarbageCount);
	}
}
