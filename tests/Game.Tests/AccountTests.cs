/*
 * Drives account features through the whole client against the test server: Enter logs in through
 * TestWorld, waits for the main lobby's refresh and clears leftover popups, and tests then send a
 * packet through that request's own Send and step frames until its callback reports an ErrorCode.
 * Assertions read the client's Singleton<AccountInfo>, the server's account record, popup labels
 * and the calls logged by the AndroidJavaObject stub. Several mission, package and tracking tests
 * build their objects directly with no login. Singletons, the Engine and the call log are shared
 * global state, so the class sits in the World collection, whose tests xUnit does not run in
 * parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("World")]
public class AccountTests
{
	/// <summary>Logs in, waits for the lobby's refresh, and gives the server's account of this client.</summary>
	static GameServer.Account Enter(string strPlatformSeq = null)
	{
		TestWorld.Login(false, strPlatformSeq);
		// The login counts only once the lobby controller exists and has finished its refresh.
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		// Five extra frames let late popups from the login appear before CloseAllPopups clears
		// them, so PopupText later sees only what the test itself caused.
		Engine.Step(5);
		CloseAllPopups();
		// Missions from the login are dropped, so a test's mission assertions see only the groups
		// it adds; in the quest test HasNotice is false right after adding one group.
		Singleton<AccountInfo>.instance.Mission.Clear();
		// The server-side record is found by the client's user seq, so tests can change it (login
		// time, map data) and read it back (crystals, clear tickets).
		return TestWorld.server.accounts.Find(Singleton<NetWorkObject>.instance.m_UserSeq);
	}

	/// <summary>Sends through the request's own Send (several requests are internal) and waits for the callback.</summary>
	static ErrorCode Send(PacketCode code, params object[] args)
	{
		ErrorCode? result = null;
		// GetPacket ties the callback to this request; the callback stores the reply code, which
		// is the only signal that the reply was handled.
		NetWork_Base p = Singleton<NetWorkObject>.instance.GetPacket(code, c => result = c);
		// Send is found by name and called through reflection, so args must match that method's
		// parameters in count and type or Invoke throws; quest reward here takes two ints, instant
		// complete four values ending in an AutoBattleResultData.
		p.GetType().GetMethod("Send").Invoke(p, args);
		// Frames are stepped until the callback fires; the assertion message names the packet code
		// that got no reply.
		Assert.True(TestWorld.RunUntil(() => result.HasValue), "no reply to " + code);
		return result.Value;
	}

	static string PopupText()
	{
		PopupMessagebox box = UnityEngine.Object.FindObjectOfType<PopupMessagebox>();
		// null means no active box was found or the box is hidden; FindObjectOfType skips inactive
		// objects.
		return box == null || !box.gameObject.activeSelf ? null : box.LbMessage.text;
	}

	static void CloseAllPopups()
	{
		// Each pass clicks Confirm when it is shown and No otherwise, then steps a frame; the loop
		// ends only when no active box remains, so every click must close its box.
		for (PopupMessagebox box; (box = UnityEngine.Object.FindObjectOfType<PopupMessagebox>()) != null; Engine.Step())
			NGUITools.Click(box.BtConfirm.gameObject.activeSelf ? box.BtConfirm.gameObject : box.BtNo.gameObject);
	}

	/// <summary>
	/// Builds a group with the given index and expiry holding one mission per id, each set with
	/// zeros; DateTime.MinValue gives a group that the expiry test shows is not time limited.
	/// </summary>
	static MissionInfo.MissionGroup Group(int index, DateTime expired, params int[] missions)
	{
		List<MissionInfo.Mission> list = new List<MissionInfo.Mission>();
		foreach (int m in missions)
		{
			MissionInfo.Mission mission = MissionInfo.GetMissionInstance();
			Assert.True(mission.Set(m, 0, 0));
			list.Add(mission);
		}
		MissionInfo.MissionGroup group = MissionInfo.GetMissionGroupInstance();
		Assert.True(group.Set(list, index, 0, DateTime.MinValue, expired, DateTime.MinValue));
		return group;
	}

	/// <summary>The sets of the given groups, as a mission list reply would build them.</summary>
	static Dictionary<int, MissionInfo.MissionGroupSet> Sets(params MissionInfo.MissionGroup[] groups)
	{
		// Groups are bucketed by the set index their resource row gives, keeping argument order
		// within a bucket; in the sequential test groups 10 and 11 share a set and 20 has its own,
		// so bySet ends with two lists.
		Dictionary<int, List<MissionInfo.MissionGroup>> bySet = new Dictionary<int, List<MissionInfo.MissionGroup>>();
		foreach (MissionInfo.MissionGroup g in groups)
		{
			if (!bySet.ContainsKey(g.resMissionGroup.group_set_index))
				bySet[g.resMissionGroup.group_set_index] = new List<MissionInfo.MissionGroup>();
			bySet[g.resMissionGroup.group_set_index].Add(g);
		}
		Dictionary<int, MissionInfo.MissionGroupSet> sets = new Dictionary<int, MissionInfo.MissionGroupSet>();
		foreach (KeyValuePair<int, List<MissionInfo.MissionGroup>> kv in bySet)
		{
			MissionInfo.MissionGroupSet set = MissionInfo.GetMissionGroupSetInstance();
			// Each bucket becomes one set keyed by its set index; a failed Set fails the test
			// here.
			Assert.True(set.Set(kv.Value));
			sets[kv.Key] = set;
		}
		return sets;
	}

	[Fact]
	public void QuestRewardShowsItemThenCompletedMissionAndFailingLevelGivesNothing()
	{
		Enter();
		MissionInfo mi = Singleton<AccountInfo>.instance.Mission;
		mi.AddMissionGroupSets(Sets(Group(10, DateTime.MinValue, 101, 102)));
		// One group with missions 101 and 102 and no progress yet raises no notice.
		Assert.False(mi.HasNotice());

		Assert.Equal(ErrorCode.SUCCESS, Send(PacketCode.COMM_PROTOCOL_QUEST_REWARD, 1, 1));
		// The item popup comes first; only after its Confirm does the mission-complete popup
		// replace it, with mission 101 now at progress 1 and rewardable.
		Assert.Equal("EXP Potion x1", PopupText());
		NGUITools.Click(UnityEngine.Object.FindObjectOfType<PopupMessagebox>().BtConfirm.gameObject);
		Assert.Equal("Mission complete: Claim a quest reward", PopupText());
		Assert.Equal(1, mi.GetMissionGroup(10).GetMission(101).progress);
		Assert.True(mi.HasRewardableMission());
		CloseAllPopups();

		// A quest level that is not complete gets an error popup and queues no reward.
		Assert.Equal(ErrorCode.ERROR_NOT_COMPLETE_QUEST_LEVEL, Send(PacketCode.COMM_PROTOCOL_QUEST_REWARD, 1, 3));
		Assert.Equal("This quest level is not complete.", PopupText());
		Assert.Empty(Singleton<AccountInfo>.instance.queueRewardable);

		// the next login has the reward item
		Assert.DoesNotContain(Singleton<AccountInfo>.instance.Items.Values, i => i.index == 5003);
		// Restarting the network raises a popup whose Confirm returns to the title scene; the
		// second wait then needs the lobby and its refresh before the items are read again.
		NetWorkObject.instance.NetworkRestart(string.Empty, string.Empty, string.Empty);
		NGUITools.Click(UnityEngine.Object.FindObjectOfType<PopupMessagebox>().BtConfirm.gameObject);
		Assert.True(TestWorld.RunUntil(() => SceneManager.GetActiveScene().name == LoadingController.TitleScene));
		Assert.True(TestWorld.RunUntil(() => SceneManager.GetActiveScene().name == LoadingController.MainLobbyScene && MainLobbyController.mc.bCompleteRefresh));
		Assert.Contains(Singleton<AccountInfo>.instance.Items.Values, i => i.index == 5003);
	}

	[Fact]
	public void ConnectTimeRewardIsMarkedOnceAndResetsNextDay()
	{
		GameServer.Account acc = Enter();
		Dictionary<int, OnlineRewardInfo> dic = Singleton<AccountInfo>.instance.DicOnlineReward;
		// Step 3 right after login is too early and stays unrewarded.
		Assert.Equal(ErrorCode.ERROR_INVALID_EVENT_REWARD_STEP, Send(PacketCode.COMM_PROTOCOL_REWARD_CONNECT_TIME, 1, 3));
		Assert.False(dic[3].is_rewarded);
		CloseAllPopups();
		// Moving the server's login time back 20 minutes makes step 3 claimable; its reward_time
		// is 20, so 20 minutes online meets it.
		acc.dtLogin = DateTime.Now.AddMinutes(-20);
		Assert.Equal(ErrorCode.SUCCESS, Send(PacketCode.COMM_PROTOCOL_REWARD_CONNECT_TIME, 1, 3));
		Assert.True(dic[3].is_rewarded);
		// A second claim of the same step is refused.
		Assert.Equal(ErrorCode.ERROR_ALREADY_GET_REWARD_EVENT, Send(PacketCode.COMM_PROTOCOL_REWARD_CONNECT_TIME, 1, 3));
		// RefreshNextDay clears the claimed flag but keeps the 20-minute requirement; Clear zeroes
		// the requirement as well.
		dic[3].RefreshNextDay();
		Assert.False(dic[3].is_rewarded);
		Assert.Equal(20, dic[3].reward_time);
		dic[3].Clear();
		Assert.Equal(0, dic[3].reward_time);
	}

	[Fact]
	public void AttendanceCountsOncePerDay()
	{
		Enter();
		AttendanceInfo att = Singleton<AccountInfo>.instance.attendance;
		// The first check of the day counts 1, sets isAttended and records today's date.
		Assert.Equal(ErrorCode.SUCCESS, Send(PacketCode.COMM_PROTOCOL_CHECK_ATTENDANCE));
		Assert.Equal(1, att.attendanceToday);
		Assert.True(att.isAttended);
		Assert.Equal(DateTime.Now.Date, att.prevAttendanceDate.Date);
		// With the flag cleared locally, a second check the same day neither raises the count nor
		// sets the flag again.
		att.isAttended = false;
		Assert.Equal(ErrorCode.SUCCESS, Send(PacketCode.COMM_PROTOCOL_CHECK_ATTENDANCE));
		Assert.Equal(1, att.attendanceToday);
		Assert.False(att.isAttended);
	}

	[Fact]
	public void BillingEndRereadsCrystalsAndMailboxButNothingIsPaid()
	{
		GameServer.Account acc = Enter();
		// The badge is shown after login; the new-message count is then zeroed locally before the
		// billing end reply.
		Assert.True(MainLobbyController.mc.TopInfo.MailBoxNew.activeSelf);
		Singleton<AccountInfo>.instance.iNewMessageCount = 0;
		Assert.Equal(ErrorCode.SUCCESS, Send(PacketCode.COMM_PROTOCOL_BILLING_END));
		// Crystals are reread from the server and stay at 100, so billing end adds none; the
		// mailbox limits come back as 100, 50, 30 and the badge hides.
		Assert.Equal(acc.Int("crystal"), Singleton<AccountInfo>.instance.account.Crystal);
		Assert.Equal(100, Singleton<AccountInfo>.instance.account.Crystal);
		Assert.Equal(new[] { 100, 50, 30 }, Singleton<AccountInfo>.instance.iMailMaxCount);
		Assert.False(MainLobbyController.mc.TopInfo.MailBoxNew.activeSelf);
	}

	[Fact]
	public void SequentialSetShowsNextGroupAfterReward()
	{
		MissionInfo mi = new MissionInfo();
		mi.AddMissionGroupSets(Sets(Group(10, DateTime.MinValue, 101, 102), Group(11, DateTime.MinValue, 111, 112), Group(20, DateTime.MinValue, 201)));
		// Only the first group of each set is listed: 10 for the set it shares with 11, and 20 for
		// its own.
		Assert.Equal(new[] { 10, 20 }, mi.GetMissionGroups().ConvertAll(g => g.index));

		// Claiming mission 101 counts one rewarded mission but leaves group 10 in place; missions
		// of the hidden group 11 still report locked.
		mi.OnReceiveReward(10, 101);
		Assert.Equal(1, mi.GetMissionGroup(10).GetRewardedMissionCount());
		Assert.True(mi.GetMissionGroup(11).IsMissionLocked(mi.GetMissionGroup(11).GetMission(112)));
		// The call with mission 0 removes group 10 and brings in 11, next in its set.
		mi.OnReceiveReward(10, 0);
		Assert.Equal(new[] { 11, 20 }, mi.GetMissionGroups().ConvertAll(g => g.index));
		Assert.False(mi.HasMissionGroup(10));

		mi = new MissionInfo();
		// Here group 10 is alone in its set, so once claimed nothing follows it and only 20 is
		// left.
		mi.AddMissionGroupSets(Sets(Group(10, DateTime.MinValue, 101), Group(20, DateTime.MinValue, 201)));
		mi.OnReceiveReward(10, 0);
		Assert.Equal(new[] { 20 }, mi.GetMissionGroups().ConvertAll(g => g.index));
	}

	[Fact]
	public void RewardedGroupLeavesTheIndexAndItsSetCanComeBack()
	{
		MissionInfo mi = new MissionInfo();
		mi.AddMissionGroupSets(Sets(Group(20, DateTime.MinValue, 201)));
		// A group claimed with mission 0 leaves both the listing and the total count, here 0.
		mi.OnReceiveReward(20, 0);
		Assert.False(mi.HasMissionGroup(20));
		Assert.Equal(0, mi.GetTotalMissionGroupCount());

		// A group added on its own and then removed does not block its set from being added again.
		mi.AddMissionGroup(Group(30, DateTime.MinValue, 301));
		mi.RemoveGroup(30);
		mi.AddMissionGroupSets(Sets(Group(30, DateTime.MinValue, 301)));
		Assert.Equal(new[] { 30 }, mi.GetMissionGroups().ConvertAll(g => g.index));
	}

	[Fact]
	public void MissionProgressFromReplyAndTimeLimitedExpiry()
	{
		MissionInfo mi = new MissionInfo();
		// Group 10 has no expiry, 20 expired one second before server time and 30 expires in an
		// hour.
		mi.AddMissionGroupSets(Sets(Group(10, DateTime.MinValue, 101, 102), Group(20, AccountInfo.ServerTime.AddSeconds(-1), 201), Group(30, AccountInfo.ServerTime.AddHours(1), 301)));
		// Of the two entries in the reply, only mission 101 lands in the notify buffer, and that
		// raises a notice.
		mi.AddRewardables(JSONObject.Create("{\"859\":[{\"837\":102,\"844\":1},{\"837\":101,\"844\":1}]}"));
		Assert.Equal(new List<int> { 101 }, mi.GetRewardableNotifyBuffer());
		Assert.True(mi.HasNotice());

		List<int> expired = new List<int>();
		// Only 20 is collected as expired: 10 is not time limited and 30 has time left; after
		// removal 30 is the only time-limited group.
		mi.GetExpiredTimeLimitedGroups(expired);
		Assert.Equal(new List<int> { 20 }, expired);
		mi.RemoveExpiredTimeLimitedGroups(expired);
		Assert.Equal(new[] { 30 }, mi.GetTimeLimitedGroups().ConvertAll(g => g.index));
	}

	[Fact]
	public void ConnectPackageReadsItemCountOfItsMessage()
	{
		PackageInfo pi = new PackageInfo();
		pi.DicGrowthAlreadyGet[1] = true;
		// Package 1 gives a reward item count of 5; Clear then empties the growth claims set
		// above.
		pi.SetConnectPackageInfo(1);
		Assert.Equal(5, pi.rewardItemCount);
		pi.Clear();
		Assert.Empty(pi.DicGrowthAlreadyGet);
	}

	[Fact]
	public void TrackingEventsReachTheAndroidBridgeOnlyAfterLogin()
	{
		// Engine.Reset and a cleared call log make the list hold only this test's bridge calls;
		// before login the tutorial event sends nothing.
		Engine.Reset();
		AndroidJavaObject.listCalls.Clear();
		AppTrackingManager.instance.OnEvent_Tutorial();
		Assert.Empty(AndroidJavaObject.listCalls);
		AppTrackingManager.instance.OnEvent_Login("100001");
		AppTrackingManager.instance.OnEvent_Tutorial();
		AppTrackingManager.instance.OnEvent_RegisterNickName();
		// After login each event adds its calls in order: login a Partytrack and a Tune call,
		// tutorial the same pair, nickname a Facebook call; the tutorial's Tune call at index 3
		// carries the user id given at login.
		Assert.Equal(new[] { "_Partytrack_sendEventID", "_Tune_Login", "_Partytrack_sendEventID", "_Tune_Tutorial", "_Facebook_sendEventID" }, AndroidJavaObject.listCalls.ConvertAll(c => c.Key));
		Assert.Equal(new object[] { 54985 }, AndroidJavaObject.listCalls[0].Value);
		Assert.Equal(new object[] { "100001" }, AndroidJavaObject.listCalls[3].Value);
	}

	[Fact]
	public void CollectionBookRewardTakesCrystalsAndShowsImage()
	{
		GameServer.Account acc = Enter();
		PictorialInfo book = Singleton<AccountInfo>.instance.Pictorial;
		Assert.Equal(ErrorCode.SUCCESS, Send(PacketCode.COMM_PROTOCOL_PICTORIAL_BOOK_REWARD, 7, 2, 0));
		Assert.Equal(130, Singleton<AccountInfo>.instance.account.Crystal);
		Assert.Contains(2, book.DicBookData[7].setTakeReward);
		Popup_MessageImage popup = UnityEngine.Object.FindObjectOfType<Popup_MessageImage>();
		Assert.Equal("30 crystals", popup.LbMessage.text);
		Assert.Equal("Icon_Jewel", popup.SpImage.spriteName);

		Assert.Equal(ErrorCode.SUCCESS, Send(PacketCode.COMM_PROTOCOL_PICTORIAL_BOOK_REWARD, 7, 0, 1));
		Assert.True(book.DicBookData[7].bTakeRewardDeathKnight);
		Assert.Equal(ErrorCode.ERROR_ALREADY_REWARD_PICTORIAL_HERO_GROUP, Send(PacketCode.COMM_PROTOCOL_PICTORIAL_BOOK_REWARD, 7, 2, 0));
		Assert.Equal(160, acc.Int("crystal"));
	}

	/// <summary>
	/// Resets the engine and call log before logging in, so Calls starts with what this login
	/// triggered; the platform seq is passed on to Enter.
	/// </summary>
	static AlarmManager Alarm(string strPlatformSeq = null)
	{
		Engine.Reset();
		AndroidJavaObject.listCalls.Clear();
		Enter(strPlatformSeq);
		return AlarmManager.instance;
	}

	static List<string> Calls()
	{
		// Each call becomes its name, a space and its arguments joined by commas, and the log is
		// cleared, so each Calls returns only calls made since the previous one.
		List<string> list = AndroidJavaObject.listCalls.ConvertAll(c => c.Key + " " + string.Join(",", c.Value));
		AndroidJavaObject.listCalls.Clear();
		return list;
	}

	[Fact]
	public void AlarmsCancelOnStartAndRegisterOnPauseFromTogglesAndTimers()
	{
		AlarmManager am = Alarm("veteran");
		// Startup cancels alarms 2 to 5 and then logs the login tracking calls.
		Assert.Equal(new List<string> { "CancleLocalPushAlarm 2", "CancleLocalPushAlarm 3", "CancleLocalPushAlarm 4", "CancleLocalPushAlarm 5",
			"_Partytrack_sendEventID 54985", "_Tune_Login " + NetWorkObject.instance.m_UserSeq }, Calls());
		AccountInfo ai = Singleton<AccountInfo>.instance;
		Assert.Equal(new[] { 20, 108, 24 }, new[] { ai.account.GameKey, ai.account.GameKeyMax, ai.account.BattleStoneMax });
		// Setup: keys below their maximum of 108, battle stones full, one arena cooldown already
		// over and one ten minutes ahead, research ending in three days with its push enabled.
		ai.KeyChargeTime = 5;
		ai.account.BattleStone = ai.account.BattleStoneMax;
		ai.Arena.DicBattleCoolTime[1] = AccountInfo.ServerTime.AddMinutes(-1);
		ai.Arena.DicBattleCoolTime[2] = AccountInfo.ServerTime.AddMinutes(10);
		ai.dtSoonEndResearchTime = AccountInfo.ServerTime.AddDays(3);
		ConfigManager.instance.SetValue(ConfigType.CT_Push_Research, "1");

		am.SendMessage("OnApplicationPause", true);
		List<string> calls = Calls();
		// Pausing registers exactly two alarms, so full stones, the past cooldown and the research
		// add none; the trainer delay allows 629 or 630 since a second may pass between setting
		// the cooldown and pausing.
		Assert.Equal(2, calls.Count);
		Assert.Equal("SendLocalPushAlarm 2,The Game,Your keys are full.,26430", calls[0]);
		Assert.Matches("^SendLocalPushAlarm 4,The Game,A trainer hero is back.,(629|630)$", calls[1]);
		Assert.True(Vungle.bPaused);
		// A second pause while already paused registers nothing.
		am.SendMessage("OnApplicationPause", true);
		Assert.Empty(Calls());

		am.SendMessage("OnApplicationPause", false);
		Assert.Equal(4, Calls().Count);
		// With key pushes off and a big boss alarm registered, the next pause starts with the big
		// boss alarm, id 1, at 30.
		ConfigManager.instance.SetValue(ConfigType.CT_Push_Key, "0");
		am.RegisterBigBossAlarm();
		am.SendMessage("OnApplicationPause", true);
		Assert.Equal(new List<string> { "SendLocalPushAlarm 1,The Game,A giant enemy was found.,30" }, Calls().GetRange(0, 1));
	}

	[Fact]
	public void IdleQuitCountsTotalMinutesAndDelayedExitWaits()
	{
		AlarmManager am = Alarm();
		// One frame after login does not quit.
		Engine.Step();
		Assert.False(Application.isQuitting);
		// Backdating the private idle start by 70 minutes makes the next frame quit, so the idle
		// limit is at most 70 minutes.
		typeof(AlarmManager).GetField("dtCheckStartTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(am, DateTime.Now.AddMinutes(-70));
		Engine.Step();
		Assert.True(Application.isQuitting);

		am = Alarm();
		// A delayed exit has not quit after 19 seconds but has after 21, so its delay falls in
		// that span.
		am.DelayGameExit();
		Engine.RunFor(19f);
		Assert.False(Application.isQuitting);
		Engine.RunFor(2f);
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void BattleEndVibratesUnlessAutoReplayIsOn()
	{
		AlarmManager am = Alarm();
		int iCount = Handheld.iVibrateCount;
		// Ending a started battle vibrates once; with auto replay on, ending again adds no
		// vibration.
		am.BattleStart();
		am.BattleEnd();
		Assert.Equal(iCount + 1, Handheld.iVibrateCount);
		Singleton<AutoRestartManager>.instance.bAutoOn = true;
		am.BattleEnd();
		Assert.Equal(iCount + 1, Handheld.iVibrateCount);
	}

	[Fact]
	public void AssemblyCheckHashesTheLoadedAssemblies()
	{
		AlarmManager am = Alarm();
		// CheckStart fills asmCheck while frames run; on timeout the message lists the engine's
		// recorded exceptions. The result is 40 lowercase hex digits, the length of a SHA-1
		// digest.
		am.CheckStart();
		Assert.True(TestWorld.RunUntil(() => am.asmCheck.Length > 0), string.Join("\n", Engine.exceptions));
		Assert.Matches("^[0-9a-f]{40}$", am.asmCheck);
	}

	[Fact]
	public void InstantCompleteFillsResultAndLevelsUp()
	{
		GameServer.Account acc = Enter();
		// Map 1001 on the server gets bigboss and raid entries, so the reply can report a found
		// big boss and a personal raid boss.
		acc.data["cleared_maps"]["1001"]["bigboss"] = 1801;
		acc.data["cleared_maps"]["1001"]["raid"] = 2;
		AutoBattleResultData result = new AutoBattleResultData();
		AutoBattleResultData seen = null;
		ErrorCode? code = null;
		// The callback copies NetDataManager.AutoResultData while it runs; it must be the caller's
		// result object then and null afterwards.
		NetWork_Precede_InstantComplete p = (NetWork_Precede_InstantComplete)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_PRECEDE_INSTANTCOMPLETE, c => { code = c; seen = NetDataManager.AutoResultData; });
		p.Send(0, 1001, 3, result);
		Assert.True(TestWorld.RunUntil(() => code.HasValue));
		Assert.Equal(ErrorCode.SUCCESS, code.Value);
		Assert.Same(result, seen);
		Assert.Null(NetDataManager.AutoResultData);
		// The result holds 450 gold and an item whose sub value is the 3 passed to Send; the
		// account reaches level 2 with 10450 gold and 7 clear tickets, and the level-up popup
		// shows level 2 and 5 keys.
		Assert.Equal(450, result.iGold);
		Assert.True(result.bBigBoss);
		Assert.Equal(SBigBossInfo.eStatus.Find, Singleton<AccountInfo>.instance.guild.BigBossInfo.Status);
		Assert.Equal(1, Singleton<AccountInfo>.instance.guild.BigBossInfo.iContinent);
		Assert.Equal(2, Singleton<AccountInfo>.instance.PersonalRaid.iBossIndex);
		Assert.Equal(3, result.listGetItem[0].Key.iSub_Value);
		AccountData ad = Singleton<AccountInfo>.instance.account;
		Assert.Equal(new[] { 2, 80, 10450, 19, 32, 7 }, new[] { ad.Level, ad.Exp, ad.Gold, ad.GameKey, ad.GameKeyMax, ad.Clearticket });
		Assert.Equal("2", Popup_AccountLevelUp.instance.LbLevel.text);
		Assert.Equal("5", Popup_AccountLevelUp.instance.LbKey.text);

		// Asking for 8 with only 7 clear tickets fails, and the server count stays 7.
		Assert.Equal(ErrorCode.ERROR_Not_Enough_ClearTicket, Send(PacketCode.COMM_PROTOCOL_PRECEDE_INSTANTCOMPLETE, 0, 1001, 8, new AutoBattleResultData()));
		Assert.Equal(7, acc.Int("clear_ticket"));
	}
}
