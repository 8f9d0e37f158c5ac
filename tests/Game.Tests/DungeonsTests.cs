/*
 * Drives the game client against the in-process test server in TestWorld to check the awakening
 * dungeon, personal raid, destiny dice, event map and stage list flows. Each test logs in and may
 * seed the server account through Server().Set or Server().data. It then sends a packet with
 * TestWorld.Request and checks the returned ErrorCode together with client state in AccountInfo,
 * ResourceManager or DestinyDiceCtrl, often against the server's own value so the two must match.
 * Battle tests open the party screen, press buttons found by object name through Active and Click,
 * and step the engine in RunBattle until the battle exits.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>
/// The xUnit collection named World keeps these tests from running in parallel with other classes
/// in that collection, since they share TestWorld.server and the client singletons.
/// </summary>
[Collection("World")]
public class DungeonsTests
{
	/// <summary>
	/// Client-side account state that the tests read after each request.
	/// </summary>
	static AccountInfo ai { get { return Singleton<AccountInfo>.instance; } }
	/// <summary>
	/// Finds the server account whose key matches the client's m_UserSeq, so a test can seed or
	/// read what the server holds for the logged-in user.
	/// </summary>
	static GameServer.Account Server() { return TestWorld.server.accounts.Find(NetWorkObject.instance.m_UserSeq); }

	[Fact]
	public void AwakenListGroupsWeeksKeepsLastClearMarkAndTakesPrices()
	{
		TestWorld.Login();
		// Marks two week-1 dungeons as cleared on the server before the list is loaded.
		Server().Set("awaken_cleared", new JsonArray(3001, 3002));
		var dic = new Dictionary<int, List<ResAwakenDungeon>>();
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_AwakenDGList>(PacketCode.COMM_PROTOCOL_LOAD_AWAKENDG_LIST, p => p.Send(dic)));
		// In week 1 the two seeded ids come back cleared and the third does not.
		Assert.Equal(new[] { true, true, false }, dic[1].ConvertAll(d => d.isClear).ToArray());
		// Only the second of the cleared entries, the last clear in the week, carries the mark, so
		// the first cleared entry shows false.
		Assert.Equal(new[] { false, true, false }, dic[1].ConvertAll(d => d.IsLastClearMark).ToArray());
		Assert.Equal(2, dic[2].Count);
		// The list is written into the caller's dictionary, and the shared NetDataManager map is
		// left null.
		Assert.Null(NetDataManager.DicAwakeMapDatas);
		ResourceManager rm = Singleton<ResourceManager>.instance;
		// The discount is compared to three decimal places because it is a float.
		Assert.Equal(0.1f, rm.fConstellResetDiscountValue, 3);
		Assert.Equal(4000, rm.GetConstellResetPriceInfo(2).price);
		Assert.Equal(eConsumeType.Gold, rm.GetConstellResetPriceInfo(0).consumeType);
	}

	[Fact]
	public void AwakenRunPaysClearedAreasAndRollsBackOnClose()
	{
		TestWorld.Login(true);
		HeroInfo hero = ai.Heroes[1];
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_AwakenDGStart>(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_START, p => p.Send(3002)));
		Assert.Equal(3000, ai.BattleGain.GetAreaInfo(2).iGold);
		// Starting a run must leave the client holding the same game key the server issued.
		Assert.Equal(Server().Int("game_key"), ai.account.GameKey);

		NetWork_AwakenDGEnd end = null;
		// The packet is captured in end so its IncGold and IsLucky can be read once the request
		// returns.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_AwakenDGEnd>(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_END, p => { end = p; p.Send(3002, 3, new long[] { 1, 0 }); }));
		// The server may flag the run as lucky, which adds 600, so the expected gain is 6000 or
		// 6600.
		Assert.Equal(6000 + (end.IsLucky ? 600 : 0), end.IncGold);
		Assert.Equal(Server().Long("gold"), ai.account.Gold);
		Assert.Equal(5, ai.account.Level);
		// The level-up popup is on screen and shows the new account level.
		Assert.Equal("5", UnityEngine.Object.FindObjectOfType<Popup_AccountLevelUp>().LbLevel.text);
		Assert.Equal(72, hero.level);
		Assert.Equal(1, ai.account.constellationEnterCount);
		// A second run on 3001 raises the hero again (72 to 73), but the enter count stays at 1.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_AwakenDGStart>(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_START, p => p.Send(3001)));
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_AwakenDGEnd>(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_END, p => p.Send(3001, 1, new long[] { 1 })));
		Assert.Equal(73, hero.level);
		Assert.Equal(1, ai.account.constellationEnterCount);

		// Putting a GameController in place makes the refusal below go through the in-battle path:
		// a message box whose confirm button returns to the main lobby scene.
		GameController.gc = new GameObject("Battle").AddComponent<GameController>();
		// Ending 3002 again with no start before it is refused as not entered this week.
		Assert.Equal(ErrorCode.ERROR_Not_AwakenDungeon_Week, TestWorld.Request<NetWork_AwakenDGEnd>(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_END, p => p.Send(3002, 3, new long[] { 1 })));
		PopupMessagebox box = UnityEngine.Object.FindObjectOfType<PopupMessagebox>();
		Assert.Equal("This dungeon was not entered this week.", box.LbMessage.text);
		NGUITools.Click(box.BtConfirm.gameObject);
		Assert.True(TestWorld.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == LoadingController.MainLobbyScene));

		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_AwakenDGStart>(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_START, p => p.Send(3001)));
		// The level is changed locally just before an end that will fail.
		hero.level = 99;
		// Replaces the server handler for the end packet so that it always answers with an error.
		TestWorld.server.On((int)PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_END, (s, req) => GameServer.Reply.Error((int)ErrorCode.ERROR_DUNGEON_COLOSSEUM_CLOSE));
		Assert.Equal(ErrorCode.ERROR_DUNGEON_COLOSSEUM_CLOSE, TestWorld.Request<NetWork_AwakenDGEnd>(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_END, p => p.Send(3001, 3, new long[] { 1 })));
		// After the failed end the hero is back at 73 rather than the 99 set locally, so a refused
		// end restores the hero.
		Assert.Equal(73, hero.level);
	}

	[Fact]
	public void AwakenResetChargesGoldAndCountsAreReadEvenOnRefusal()
	{
		TestWorld.Login();
		// Seeds today's date so the server treats the stored clear count as today's count.
		Server().Set("awaken_day", DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss"));
		Server().Set("awaken_clear_count", 1);
		// With only one clear the reset is refused.
		Assert.Equal(ErrorCode.ERROR_REMAIN_AWAKEN_DUNGEON_CLEAR_COUNT, TestWorld.Request<NetWork_Reset_Awaken_Dungeon_Clear_Count>(PacketCode.COMM_PROTOCOL_RESET_AWAKEN_DUNGEON_CLEAR_COUNT, p => p.Send()));
		// The count is still copied to the client even though the server refused the reset.
		Assert.Equal(1, ai.account.constellationEnterCount);

		Server().Set("awaken_clear_count", 3);
		// With three clears the reset succeeds.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_Reset_Awaken_Dungeon_Clear_Count>(PacketCode.COMM_PROTOCOL_RESET_AWAKEN_DUNGEON_CLEAR_COUNT, p => p.Send()));
		Assert.Equal(0, ai.account.constellationEnterCount);
		Assert.Equal(1, ai.account.constellationResetCount);
		// Gold starts at 10000 and the reset charges 900, leaving 9100.
		Assert.Equal(10000 - 900, ai.account.Gold);
	}

	[Fact]
	public void PersonalRaidStartEndAndRankBoard()
	{
		GameServer.Server server = TestWorld.Login(true);
		// Ending a raid that was never started is refused as a different boss.
		Assert.Equal(ErrorCode.ERROR_PersonalRaid_not_same_boss, TestWorld.Request<NetWork_PersonalRaidEnd>(PacketCode.COMM_PROTOCOL_PERSONALRAID_END, p => p.Send(4001, true, 1f)));
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_PersonalRaidStart>(PacketCode.COMM_PROTOCOL_PERSONALRAID_START, p => p.Send(4001, 1)));
		Assert.Equal(800, ai.BattleGain.GetAreaInfo(0).iGold);
		Assert.Equal(SBigBossInfo.eStatus.Find, ai.PersonalRaid.Status);
		// The found raid ends at the next midnight.
		Assert.Equal(DateTime.Now.Date.AddDays(1), ai.PersonalRaid.DtEndTime);

		NetWork_PersonalRaidEnd end = null;
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_PersonalRaidEnd>(PacketCode.COMM_PROTOCOL_PERSONALRAID_END, p => { end = p; p.Send(4001, true, 83.4567f); }));
		Assert.True(end.bNewRecord);
		Assert.Equal(800, end.IncGold);
		// The clear time is kept in whole milliseconds: 83.4567 s gives 83456.7, stored as 83456.
		Assert.Equal(83456L, ai.PersonalRaid.GetServerRecord(1).lTime);
		Assert.Equal(1, ai.PersonalRaid.clearCount);

		// A second account on another device holds a floor-3 record for raid 1, so a ranking has
		// two entries.
		GameServer.Account other = server.accounts.Login("", "other-device");
		other.Set("raid_1", new JsonObject { ["floor"] = 3, ["time"] = 1000 });
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_PersonalRaidRank>(PacketCode.COMM_PROTOCOL_PERSONALRAID_RANK, p => p.Send(1)));
		// The board lists floor 3 before floor 1, so the other account ranks above this one.
		Assert.Equal(new[] { 3, 1 }, ai.PersonalRaid.ListRankInfo.ConvertAll(r => r.iFloor).ToArray());
		// The player's own floor is 1 and their rank is 2.
		Assert.Equal(1, ai.PersonalRaid.iRankFloor);
		Assert.Equal(2, ai.PersonalRaid.iLastRank);
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_PersonalRaidRank>(PacketCode.COMM_PROTOCOL_PERSONALRAID_RANK, p => p.Send(2)));
		// Raid 2 has no record, so both the player's floor and rank read zero.
		Assert.Equal(new[] { 0, 0 }, new[] { ai.PersonalRaid.iRankFloor, ai.PersonalRaid.iLastRank });
	}

	/// <summary>In the lobby, the map's party screen opened as the game opens it, its start, and the battle run to its end.</summary>
	static GameController PartyBattle(int iMap, eBattleMode mode)
	{
		// Logs in, waits for the lobby, opens the party screen for the map and mode, presses
		// start, and returns the finished battle's controller.
		TestWorld.Login(true);
		// The lobby controller has to exist and finish refreshing before it can open the party
		// screen.
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		MainLobbyController.mc.OpenBattlePartyMng(Singleton<ResourceManager>.instance.GetResMap(iMap), mode);
		// Click first waits for BtStart to become active, so the party screen has time to appear.
		Click("BtStart");
		return RunBattle();
	}

	static GameController RunBattle()
	{
		// Waits for the battle controller to appear, runs the battle to BattleExit, and fails
		// unless the area was cleared, so callers only ever get a won battle.
		GameController gc = null;
		// The lambda stores GameController.gc in gc as it polls, so the loop ends with gc already
		// set.
		Assert.True(TestWorld.RunUntil(() => (gc = GameController.gc) != null));
		// Engine.RunUntil is given a limit of 120 to reach BattleExit.
		Assert.True(Engine.RunUntil(() => gc.battleState == GameController.BattleState.BattleExit, 120));
		Assert.Equal(AreaClearType.Clear, gc.areaClearType);
		return gc;
	}

	static bool InLobby()
	{
		// True once the active scene is the main lobby within TestWorld.RunUntil's wait.
		return TestWorld.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == LoadingController.MainLobbyScene);
	}

	[Fact]
	public void AwakenBattleFromThePartyScreenIsPaidAndCountsAsAClear()
	{
		// Runs awakening dungeon 3002 from the party screen in CONSTELLATION mode.
		PartyBattle(3002, eBattleMode.CONSTELLATION);
		Assert.True(InLobby());
		// After the battle the client's gold, level and enter count must equal what the server
		// stored.
		Assert.Equal(Server().Long("gold"), ai.account.Gold);
		Assert.True(ai.account.Gold >= 16000);
		Assert.Equal(5, ai.account.Level);
		Assert.Equal(Server().Int("level"), ai.account.Level);
		Assert.Equal(1, ai.account.constellationEnterCount);
		// The server's cleared list now holds only 3002.
		Assert.Equal("[3002]", Server().data["awaken_cleared"].ToJsonString());
		// Back in the lobby, the party screen opens again on the dungeon just played.
		Assert.True(TestWorld.RunUntil(() => Active("UIPartyMng(Clone)") != null));
		Assert.Equal("Aries Trial 2", UnityEngine.Object.FindObjectOfType<UIPartyMng>().LbMapName.text);
		// No exceptions were logged by the engine during the whole flow.
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void RaidBattleFromThePartyScreenKeepsItsBestTime()
	{
		GameController gc = PartyBattle(4001, eBattleMode.PERSONALRAID);
		UIBattleMain ui = gc.BattleUI;
		Assert.True(TestWorld.RunUntil(() => ui.ResultWindow.activeSelf));
		// The raid pays 800 gold on top of the 10000 the account starts with.
		Assert.Equal(10800, ai.account.Gold);
		Assert.Equal(50, ai.account.Exp);
		Assert.Equal(new[] { Server().Long("gold"), Server().Long("exp") }, new[] { (long)ai.account.Gold, (long)ai.account.Exp });
		// The expected best time uses the same conversion as the packet test: seconds times 1000,
		// cut to whole milliseconds.
		long lTime = (long)(gc.TotalRealBattleTime * 1000f);
		Assert.Equal(lTime, ai.PersonalRaid.GetServerRecord(1).lTime);
		// The same time is written into the server's raid_1 record.
		Assert.Equal(lTime, Server().data["raid_1"]["time"].GetValue<long>());
		// Pressing OK on the result window leads back to the lobby.
		NGUITools.Click(ui.btnResultOk.gameObject);
		Assert.True(InLobby());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void DestinyDiceBuyBetAndRoll()
	{
		TestWorld.Login();
		DestinyDiceCtrl dice = SingletonTemplate<DestinyDiceCtrl>.Instance;
		// Client and server both start at position 19, and the rates are cleared so the bet check
		// below sees only the new bet.
		Server().Set("dice_position", 19);
		dice.iPosition = 19;
		dice.DicBlockRate.Clear();
		// Buying 1000 dice of type 0 is refused for lack of crystals, and the normal dice count
		// stays at 2.
		Assert.Equal(ErrorCode.ERROR_Not_Enough_Crystal, TestWorld.Request<Network_DestinyBuyDice>(PacketCode.COMM_PROTOCOL_DESTINY_BUY_DICE, p => p.Send(0, 1000)));
		Assert.Equal(2, dice.sNormalDice);
		// Buying two type-1 dice succeeds: odd dice go to 2 and crystals drop to 80.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_DestinyBuyDice>(PacketCode.COMM_PROTOCOL_DESTINY_BUY_DICE, p => p.Send(1, 2)));
		Assert.Equal(2, dice.sOddDice);
		Assert.Equal(80, ai.account.Crystal);
		Assert.Single(dice.eventInfo.listEvent);
		// The next free die comes at the next midnight.
		Assert.Equal(DateTime.Now.Date.AddDays(1), dice.dtFreeDice);

		// A bet costs 10 crystals (80 to 70) and records a rate of 2 at the position the server
		// chose.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_DestinyBetting>(PacketCode.COMM_PROTOCOL_DESTINY_BETTING, p => p.Send(1)));
		Assert.Equal(2, dice.DicBlockRate[(short)Server().Int("dice_bet_position")]);
		Assert.Equal(70, ai.account.Crystal);

		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_DestinyRollDice>(PacketCode.COMM_PROTOCOL_DESTINY_ROLL_DICE, p => p.Send(1)));
		// An odd die always lands on an odd spot.
		Assert.Equal(1, dice.iLastDiceSpot % 2);
		Assert.Equal(Server().Int("dice_position"), dice.iPosition);
		Assert.True(ai.account.Gold > 10000);
		Assert.Equal(Server().Long("gold"), ai.account.Gold);
		Assert.Equal(1, dice.sOddDice);
		// A BlockMission reward is present exactly when the server's dice_bet_rate is 0 after the
		// roll.
		Assert.Equal(Server().Int("dice_bet_rate") == 0, dice.listReward.Exists(r => r.type == DestinyDiceCtrl.ERewardType.BlockMission));
		// After the roll the event list holds a single FreeDice event ending seven days from
		// today.
		DestinyDiceCtrl.DiceEvent ev = Assert.Single(dice.eventInfo.listEvent);
		Assert.Equal(DestinyDice.DiceEventType.FreeDice, ev.type);
		Assert.Equal(DateTime.Now.Date.AddDays(7), ev.dtEnd);

		// Rolling two dice with only one left is refused, and the count does not change.
		Assert.Equal(ErrorCode.ERROR_NOT_ENOUGH_DICE, TestWorld.Request<Network_DestinyRollDice>(PacketCode.COMM_PROTOCOL_DESTINY_ROLL_DICE, p => p.Send(2)));
		Assert.Equal(1, dice.sOddDice);
	}

	[Fact]
	public void EventMapWithoutEndTimeIsDropped()
	{
		GameServer.Server server = TestWorld.Login();
		// Replaces the event map handler with a reply of two entries; only the second carries the
		// "543" field.
		server.On((int)PacketCode.COMM_PROTOCOL_LOAD_EVENT_MAP, (s, req) =>
		{
			JsonObject r = GameServer.Reply.Ok();
			r["431"] = new JsonArray(new JsonObject { ["540"] = 1, ["102"] = "2020-01-01 00:00:00" }, new JsonObject { ["540"] = 2, ["102"] = "2020-01-01 00:00:00", ["543"] = "2099-01-01 00:00:00" });
			return r;
		});
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Load_Event_Map>(PacketCode.COMM_PROTOCOL_LOAD_EVENT_MAP, p => p.Send()));
		// Only the entry carrying that field survives, and it also becomes the current event map.
		Assert.Equal(2, Assert.Single(ai.stage.ListEventMapInfo).eventID);
		Assert.Equal(2, ai.stage.currentEventMap.eventID);
	}

	static GameObject Active(string name)
	{
		// Linear search over all GameObjects; returns the first one with this exact name that is
		// active in the hierarchy, or null, so inactive copies are skipped.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			if (go.name == name && go.activeInHierarchy)
				return go;
		return null;
	}

	static void Click(string name)
	{
		// Waits until the named object is active, with the name as the failure message, clicks it
		// and steps one frame so its handlers run.
		Assert.True(TestWorld.RunUntil(() => Active(name) != null), name);
		NGUITools.Click(Active(name));
		Engine.Step();
	}

	[Fact]
	public void StageListFromWorldMapToPartyScreen()
	{
		TestWorld.Login(true);
		// The event map must have loaded before the stage list is built, or Map1901 would be
		// missing.
		Assert.True(TestWorld.RunUntil(() => ai.stage.currentEventMap != null));
		UIStageButton.CurrentContinent = 0;
		// Links map 1001's clear record to 1801, which the list later shows as the unlocked boss
		// map Map1801.
		Server().data["cleared_maps"]["1001"]["bigboss"] = 1801;
		Server().data["clear_ticket"] = 3;
		// One instant completion of 1001 is made before the UI opens.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_Precede_InstantComplete>(PacketCode.COMM_PROTOCOL_PRECEDE_INSTANTCOMPLETE, p => p.Send(0, 1001, 1, new AutoBattleResultData())));
		Click("BtWorldMap");
		Click("Continent2");
		// The second continent is closed and only shows a tooltip.
		Assert.Equal("Closed", Popup_Tooltip.instance.LbMessage.text);
		// No button exists past the last continent that ResourceManager reports.
		Assert.Null(Active("Continent" + (Singleton<ResourceManager>.instance.GetContinentCount() + 1)));
		// The first click only selects the continent, showing its SelectLine without opening the
		// map popup; the second click opens it.
		Click("Continent1");
		Assert.False(Popup_StorySelectMap.IsInstance());
		Assert.True(Active("Continent1").transform.Find("SelectLine").gameObject.activeSelf);
		Click("Continent1");

		UIMapItem first = Active("Map1001").GetComponent<UIMapItem>();
		Assert.Equal("Forest Road", first.MapName.text);
		Assert.False(first.Go_Lock.activeSelf);
		Assert.Equal("Monsters block the road to the castle.", first.StoryText.text);
		Assert.Equal("starsystem_05", first.SpStarCount[2].spriteName);
		UIMapItem second = Active("Map1002").GetComponent<UIMapItem>();
		Assert.False(second.Go_Lock.activeSelf);
		// Map 1003 is still locked.
		Assert.True(Active("Map1003").GetComponent<UIMapItem>().Go_Lock.activeSelf);
		Assert.Equal("starsystem_12", second.SpGoldExp.spriteName);
		Assert.True(second.BtDefault.transform.Find("Unit2/BossMark").gameObject.activeSelf);
		UIMapItem boss = Active("Map1801").GetComponent<UIMapItem>();
		Assert.Equal("The giant stays 24 hours after it is found.", boss.StoryText.text);
		Assert.Equal("BigBoss_1", boss.SpBigBoss.spriteName);
		Assert.False(boss.Go_Lock.activeSelf);

		UIMapItem ev = Active("Map1901").GetComponent<UIMapItem>();
		// The event item counts down while the event is listed.
		Assert.True(TestWorld.RunUntil(() => ev.LbEventTimer.text.StartsWith("Remaining ")));
		Assert.Equal("Event Box", ev.goBody.transform.Find("Reward/MainItem/Name").GetComponent<UILabel>().text);
		// Emptying the event list makes the item hide itself, and starting it anyway shows the
		// event-over message.
		ai.stage.ListEventMapInfo.Clear();
		Assert.True(TestWorld.RunUntil(() => !ev.gameObject.activeSelf));
		ev.OnStart();
		Assert.Equal("The event is over.", UnityEngine.Object.FindObjectOfType<PopupMessagebox>().LbMessage.text);

		// Clicking a map expands it to height 320; clicking it again below collapses it to 120 and
		// removes BtStart.
		Click("Map1001");
		Assert.Equal(320, first.SpBackGround.height);
		Assert.NotNull(Popup_StorySelectMap.instance.scrollView.GetComponent<SpringPanel>());
		Click("BtInstantComplete");
		Popup_InstantComplete ic = Popup_InstantComplete.instance;
		Assert.Equal(1001, ic.iMapIndex);
		// Two presses of plus bring the count to 2.
		Click("BtPlus");
		Click("BtPlus");
		Assert.Equal("2", ic.LbCount.text);
		// One ticket for two runs is refused, leaving gold at 0 and the count at 2.
		Server().data["clear_ticket"] = 1;
		Click("BtComplete");
		Assert.True(TestWorld.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupMessagebox>().LbMessage.text == "Not enough clear tickets."));
		Assert.Equal(new[] { "0", "2" }, new[] { ic.LbGold.text, ic.LbCount.text });
		// With two tickets the run succeeds and pays 300 gold plus two EXP potions.
		Server().data["clear_ticket"] = 2;
		Click("BtComplete");
		Assert.True(TestWorld.RunUntil(() => ic.LbGold.text == "300"));
		Assert.Equal("EXP Potion x2", ic.LbGetItems[0].text);
		Assert.False(ic.LbGetItems[1].gameObject.activeSelf);
		// One more frame lets the lobby's top bar show the new gold, which must match the server.
		Engine.Step();
		Assert.Equal(new[] { "10450", "10450" }, new[] { MainLobbyController.mc.TopInfo.LbGold.text, Server().Int("gold").ToString() });
		Assert.Equal(0, Server().Int("clear_ticket"));
		// With no tickets left the count falls back to 1 and the complete button is disabled.
		Assert.Equal("1", ic.LbCount.text);
		Assert.False(ic.BtComplete.isEnabled);
		Click("BtClose");
		Assert.False(ic.gameObject.activeSelf);
		Click("Map1001");
		Assert.Equal(120, first.SpBackGround.height);
		Assert.Null(Active("BtStart"));
		Click("Map1001");
		Click("BtStart");
		// Starting from the expanded map records 1001 as the map to play.
		Assert.Equal(1001, SceneController.MapInfo.Index);
		Assert.True(TestWorld.RunUntil(() => Active("UIPartyMng(Clone)") != null));
		UIPartyMng party = UnityEngine.Object.FindObjectOfType<UIPartyMng>();
		Assert.Equal("Forest Road", party.LbMapName.text);
		Assert.Equal("Ares Lv.60, Genie Lv.60", party.LbParty.text);
		Click("BtStart");
		RunBattle();
		Assert.True(InLobby());
		// After the battle the lobby reopens the party screen on Forest Road.
		Assert.True(TestWorld.RunUntil(() => Active("UIPartyMng(Clone)") != null));
		Assert.Equal("Forest Road", UnityEngine.Object.FindObjectOfType<UIPartyMng>().LbMapName.text);
		Assert.Empty(Engine.exceptions);
	}
}
