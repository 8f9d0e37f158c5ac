/*
 * Checks the arena cup in two layers. Packet tests seed cup entries directly into the in-process
 * server's account data, send the cup requests through TestWorld.Request, and read what the client
 * stored in ArenaCupDatas and the account's ArenaCupInfo. Battle tests log in as seeded users,
 * build both parties from creature indices, load the cup map as a real battle, and run the engine
 * until heroes die, reserves spawn and a result shows. The last tests start from the lobby's cup
 * button and go through the target list and party screen into the battle and back. SetupLeague
 * sets the server field, so Entrant and SetCupRound work only after it.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("World")]
public class CupTests
{
	/// <summary>
	/// Set by SetupLeague; the helpers below lock it and edit its account data.
	/// </summary>
	GameServer.Server server;

	/// <summary>Logs in; name null: the player's own account.</summary>
	GameServer.Account Entrant(string name, string entry)
	{
		lock (server.sync)
		{
			// A null name edits the logged-in player's own account; any other name logs into that
			// account with an empty password and sets the nickname to the name.
			GameServer.Account a = name == null ? server.accounts.Find(NetWorkObject.instance.m_UserSeq) : server.accounts.Login(name, "");
			if (name != null)
				a.Set("nickname", name);
			a.Set("cup_entry", JsonNode.Parse(entry));
			return a;
		}
	}

	void SetCupRound(int iRound)
	{
		// The cup's current round is kept on the player's own account under cup.round; the tests
		// use 16, 8 and 100.
		lock (server.sync)
			server.accounts.Find(NetWorkObject.instance.m_UserSeq).data["cup"]["round"] = iRound;
	}

	/// <summary>League 1/1: me and B in group 1, C in group 2, D in league 2/1.</summary>
	void SetupLeague()
	{
		server = TestWorld.Login();
		// r16_point 30 against the second entrant's 50 puts me at rank 2 in group 1. The second
		// entrant carries the full party used by the target tests, with leader seq 5000000001,
		// beyond the 32-bit int range.
		Entrant(null, "{ \"grade\": 1, \"grade_index\": 1, \"last_round\": 16, \"group\": 1, \"r16_point\": 30, \"attacks\": 2, \"best\": { } }");
		Entrant("B", "{ \"grade\": 1, \"grade_index\": 1, \"last_round\": 16, \"group\": 1, \"r16_point\": 50, \"party\": { \"ver\": 3, \"formation\": 1, \"leader\": 5000000001,"
			+ " \"heroes\": [ { \"seq\": 5000000002, \"index\": 1002, \"slot\": 2, \"level\": 7 }, { \"seq\": 5000000001, \"index\": 1001, \"slot\": 1,"
			+ " \"items\": [ { \"seq\": 71, \"index\": 501 }, { \"seq\": 72, \"index\": 502 } ] } ] }, \"kavala\": [ { \"index\": 3, \"level\": 4 } ] }");
		Entrant("C", "{ \"grade\": 1, \"grade_index\": 1, \"last_round\": 16, \"group\": 2, \"r16_point\": 10 }");
		Entrant("D", "{ \"grade\": 2, \"grade_index\": 1, \"last_round\": 16, \"group\": 1 }");
		SetCupRound(16);
	}

	static ArenaCupDatas Datas { get { return Singleton<ArenaCupDatas>.instance; } }
	static ArenaCupInfo Mine { get { return Singleton<AccountInfo>.instance.ArenaCup; } }

	ErrorCode LoadLobby()
	{
		// Each call reloads the cup lobby and overwrites the client's cup state, so a test can
		// change server data between calls.
		return TestWorld.Request<NetWork_WinnersCup_LoadMainLobby>(PacketCode.COMM_PROTOCOL_WINNERSCUP_MAINLOBBY, p => p.Send());
	}

	[Fact]
	public void LobbyGivesStateRoundsBansPeriodsAndRewards()
	{
		SetupLeague();
		Assert.Equal(ErrorCode.SUCCESS, LoadLobby());
		// Cup round 16 with my last_round 16 gives Battle state, and rank 2 follows from my 30
		// points trailing 50 in group 1.
		Assert.Equal(ArenaCupDatas.EUserState.Battle, Datas.eUserState);
		Assert.Equal(ArenaCupInfo.ERoundState.RoundOf16, Datas.eCurRoundState);
		Assert.Equal(1, Datas.iGroupNum);
		Assert.Equal(1, Datas.iLeagueGrade);
		Assert.Equal(2, Mine.iRoundOf16Rank);
		Assert.Equal(30, Mine.iRoundOf16Point);
		Mine.GetThisWeekBanPick(out int iBan1, out int iBan2);
		// The week's bans come back as creature indices 1001 and 1002.
		Assert.Equal((1001, 1002), (iBan1, iBan2));
		Assert.Equal(5, Mine.DicRoundPeriod.Count);
		Assert.Equal(new System.DateTime(2026, 12, 9), Mine.DicRoundPeriod[ArenaCupInfo.EPeriod.RoundOf16][0]);
		Assert.Equal(500, Datas.ListArenaCupRewardItem[0].iCrystal);

		// Knocked out: the cup is in the quarter-finals and my last round is the round of 16.
		SetCupRound(8);
		Assert.Equal(ErrorCode.SUCCESS, LoadLobby());
		Assert.Equal(ArenaCupDatas.EUserState.Failed, Datas.eUserState);
		Assert.Equal(1, Datas.iGroupNum);

		// With no cup_entry at all, the state is NoApply; with the round set to 100, the same
		// player is in Apply.
		lock (server.sync)
			server.accounts.Find(NetWorkObject.instance.m_UserSeq).data.Remove("cup_entry");
		Assert.Equal(ErrorCode.SUCCESS, LoadLobby());
		Assert.Equal(ArenaCupDatas.EUserState.NoApply, Datas.eUserState);
		SetCupRound(100);
		Assert.Equal(ErrorCode.SUCCESS, LoadLobby());
		Assert.Equal(ArenaCupDatas.EUserState.Apply, Datas.eUserState);
	}

	static ErrorCode LeagueResult(int iGrade, int iIndex)
	{
		return TestWorld.Request<NetWork_WinnersCup_League_Total_Result>(PacketCode.COMM_PROTOCOL_WINNERSCUP_LEAGUE_TOTAL_RESULT, p => p.Send(iGrade, iIndex));
	}

	[Fact]
	public void LeagueBracketAndTopLeagues()
	{
		SetupLeague();
		LoadLobby();
		// League 1/1 lists all three of its entrants across both groups, with C in group 2; my
		// state stays Battle because the league is my own.
		Assert.Equal(ErrorCode.SUCCESS, LeagueResult(1, 1));
		Assert.Equal(3, Datas.ListTournamentItemInfo.Count);
		Assert.Contains(Datas.ListTournamentItemInfo, x => x.userName == "C" && x.iRoundOf16GroupNum == 2 && x.lastRound == ArenaCupInfo.ERoundState.RoundOf16);
		Assert.Equal(ArenaCupDatas.EUserState.Battle, Datas.eUserState);

		// Another league lists only D and puts me in Visit state.
		Assert.Equal(ErrorCode.SUCCESS, LeagueResult(2, 1));
		Assert.Equal("D", Assert.Single(Datas.ListTournamentItemInfo).userName);
		Assert.Equal(ArenaCupDatas.EUserState.Visit, Datas.eUserState);

		// An unknown league fails with a message box and leaves the previous list in place.
		Assert.Equal(ErrorCode.ERROR_WINNERSCUP_NOT_FOUND_ARENA_LEAGUE, LeagueResult(9, 9));
		Assert.Equal("D", Assert.Single(Datas.ListTournamentItemInfo).userName);
		Assert.NotNull(Object.FindObjectOfType<PopupMessagebox>());

		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_WinnersCup_TopLeagueIndexLoad>(PacketCode.COMM_PROTOCOL_WINNERSCUP_TOP_LEAGUE_INDEX_LOAD, p => p.Send()));
		// The top leagues come back as three entries; the second has rank 2.
		Assert.Equal(3, Datas.ListArenaCupLeagueInfo.Count);
		Assert.Equal((ArenaCupInfo.ELeagueRank)2, Datas.ListArenaCupLeagueInfo[1].eLeagueRank);
		Assert.Equal(2, Datas.ListArenaCupLeagueInfo[1].iRank);
	}

	[Fact]
	public void RoundStandingsUpdateMyRecordAndMarkTargets()
	{
		SetupLeague();
		LoadLobby();
		// League 1/1, group 1, round 16 returns both group members. B leads with 50 points, shows
		// 2 attacks (my entry's attacks), and lists heroes by slot 1 then 2 although its party
		// names slot 2 first.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_WinnersCup_Round_Info>(PacketCode.COMM_PROTOCOL_WINNERSCUP_ROUND_INFO, p => p.Send(1, 1, 1, 16)));
		Assert.Equal(2, Datas.ListUserInfo.Count);
		ArenaCupUserInfo b = Datas.ListUserInfo.Find(x => x.userName == "B");
		Assert.Equal(1, b.iCurRank);
		Assert.Equal(2, b.DetailInfo.canAtkCount);
		Assert.Equal(new[] { 1, 2 }, b.ListHeroInfo.ConvertAll(h => h.iPartySlot));
		Assert.Equal(ArenaCupInfo.EPeriod.RoundOf16, Datas.eCurPeriod);

		// The quarter-finals: I play match 3 against B, C is in match 4.
		Entrant(null, "{ \"grade\": 1, \"grade_index\": 1, \"last_round\": 8, \"group\": 1, \"r8_match\": 3, \"r8_point\": 20, \"attacks\": 1 }");
		Entrant("B", "{ \"grade\": 1, \"grade_index\": 1, \"last_round\": 8, \"group\": 1, \"r8_match\": 3, \"r8_point\": 10 }");
		Entrant("C", "{ \"grade\": 1, \"grade_index\": 1, \"last_round\": 8, \"group\": 2, \"r8_match\": 4 }");
		SetCupRound(8);
		// For round 8 the third argument is the match number. Match 3 returns all three
		// quarter-finalists, with C in match 4; iGroupNum takes 3, and my own record becomes match
		// 3, 20 points, quarter-finals.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_WinnersCup_Round_Info>(PacketCode.COMM_PROTOCOL_WINNERSCUP_ROUND_INFO, p => p.Send(1, 1, 3, 8)));
		Assert.Equal(3, Datas.ListUserInfo.Count);
		Assert.Equal(4, Datas.ListUserInfo[2].iMatchNum);
		Assert.Equal(3, Datas.iGroupNum);
		Assert.Equal((3, 20, ArenaCupInfo.ERoundState.QuarterFinals), (Mine.iQuarterFinalsMatchNum, Mine.iQuarterFinalsPoint, Mine.eLastRound));
		// B's attack count follows my entry's attacks, now 1. C has no party, so its hero map
		// stays null.
		Assert.Equal(1, Datas.ListUserInfo.Find(x => x.userName == "B").DetailInfo.canAtkCount);
		Assert.Null(Datas.ListUserInfo.Find(x => x.userName == "C").DetailInfo.DicHeros);

		// Round 5 is not a valid round index; the error leaves the earlier list of three in place.
		Assert.Equal(ErrorCode.ERROR_WINNERSCUP_INVALID_ROUND_INDEX, TestWorld.Request<NetWork_WinnersCup_Round_Info>(PacketCode.COMM_PROTOCOL_WINNERSCUP_ROUND_INFO, p => p.Send(1, 1, 1, 5)));
		Assert.Equal(3, Datas.ListUserInfo.Count);
	}

	ErrorCode SelectTarget(ArenaCupUserInfo target, int iVer)
	{
		// Always sends round 16 with the caller's party version; refUserInfo is the object whose
		// detail the reply fills.
		return TestWorld.Request<NetWork_WinnersCup_Select_Target>(PacketCode.COMM_PROTOCOL_WINNERSCUP_SELECT_TARGET, p =>
		{
			p.refUserInfo = target;
			p.Send(16, iVer, target.uid, target.db_index);
		});
	}

	[Fact]
	public void TargetDetailKeepsLongLeaderSeqAndRefusesOthers()
	{
		SetupLeague();
		LoadLobby();
		TestWorld.Request<NetWork_WinnersCup_Round_Info>(PacketCode.COMM_PROTOCOL_WINNERSCUP_ROUND_INFO, p => p.Send(1, 1, 1, 16));
		ArenaCupUserInfo b = Datas.ListUserInfo.Find(x => x.userName == "B");
		// Version 0 accepts the target's current party. The detail keeps the long leader seq
		// intact, orders HeroSeq by slot, maps formation 1 to Back, gives the slot-2 hero both
		// items and turns the single kavala entry into one skill at level 4.
		Assert.Equal(ErrorCode.SUCCESS, SelectTarget(b, 0));
		ArenaCupUserInfo.SDetailInfo detail = b.DetailInfo;
		Assert.Equal(5000000001L, detail.lLeaderHeroSeq);
		Assert.Equal(new[] { 5000000001L, 5000000002L }, detail.HeroSeq);
		Assert.Equal(3, detail.party_ver);
		Assert.Equal(PartyInfo.Formation.Back, detail.eFormation);
		Assert.Equal(1001, detail.DicHeros[detail.lLeaderHeroSeq].heroIndex);
		Assert.Equal(2, detail.DicHeros[5000000002L].DicItems.Count);
		Assert.Equal(4, Assert.Single(detail.mKabbalahInfo.ListSkill).iLevel);

		// Version 2 no longer matches the party's version 3, so the server reports that the
		// target's party has changed.
		Assert.Equal(ErrorCode.ERROR_WINNERSCUP_CHANGE_TARGET_PARTY, SelectTarget(b, 2));
		ArenaCupUserInfo c = new ArenaCupUserInfo { uid = Entrant("C", "{ \"grade\": 1, \"grade_index\": 1, \"last_round\": 16, \"group\": 2 }").iUserSeq };
		// C sits in group 2, so it cannot be attacked from my group, and its detail stays empty.
		Assert.Equal(ErrorCode.ERROR_WINNERSCUP_CANNOT_ATTACK_TARGET, SelectTarget(c, 0));
		Assert.Null(c.DetailInfo.DicHeros);
		// Once the cup has moved to round 8, a request naming round 16 is refused even with the
		// correct version 3.
		SetCupRound(8);
		Assert.Equal(ErrorCode.ERROR_WINNERSCUP_NOT_MATCH_ROUND, SelectTarget(b, 3));
	}

	/// <summary>As the seed user whose story stars bring the ban rule: heroes (creature indices, 0: empty slot) by slot; slots 5 and 6 are the reserves. Loaded as the game loads a battle.</summary>
	static GameController_ArenaCup StartCup(int[] mine, int[] enemy)
	{
		TestWorld.Login(true, "veteran");
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<LoadingController>() == null));
		AccountInfo ai = Singleton<AccountInfo>.instance;
		// SlotUID is sized to the given array, so a seven-entry array makes seven slots. Zero
		// entries stay empty, and filled slots get seq 100+slot, so slot 5 gets 105.
		ai.PartyManager.party.SlotUID = new long[mine.Length];
		for (int i = 0; i < mine.Length; ++i)
			if (mine[i] > 0)
			{
				ai.PartyManager.party.SlotUID[i] = 100 + i;
				ai.Heroes[100 + i] = new HeroInfo { uid = 100 + i, heroIndex = mine[i] };
			}
		ai.EnemyParty.iMaxPartyCount = enemy.Length;
		ai.EnemyParty.HeroSeq = new long[enemy.Length];
		for (int i = 0; i < enemy.Length; ++i)
			if (enemy[i] > 0)
			{
				// Enemy heroes get seq 200+slot, and the enemy party's size is set to the array
				// length.
				ai.EnemyParty.HeroSeq[i] = 200 + i;
				ai.EnemyParty.Heroes[200 + i] = new HeroInfo { uid = 200 + i, heroIndex = enemy[i] };
			}
		// The bans are 1001 and 2101, so in the first battle both fronts start banned, while an
		// enemy reserve of 2101 gets the debuff only once it spawns.
		ai.ArenaCup.SetThisWeekBanPick(1001, 2101);
		// Map 5001 in ARENACUP mode is loaded through the loading scene, and the wait ends when
		// the cup controller is up.
		SceneController.SetMapInfo(Singleton<ResourceManager>.instance.GetResMap(5001), eBattleMode.ARENACUP);
		LoadingController.SetLoadSceneInfo(SceneController.MapInfo);
		SceneManager.LoadScene(LoadingController.LoadingScene);
		Assert.True(TestWorld.RunUntil(() => GameController.gc is GameController_ArenaCup));
		return (GameController_ArenaCup)GameController.gc;
	}

	static bool Banned(Unit ut)
	{
		// A unit counts as banned when any buff on it comes from a Skill_Debuff.
		return ut.Buffer.Exists(b => b.skill is Skill_Debuff);
	}

	[Fact]
	public void CupBattle_ReserveEntersWhenAHeroDiesAndTheBattleRunsToItsResult()
	{
		GameController_ArenaCup gc = StartCup(new[] { 1001, 0, 0, 0, 0, 1002 }, new[] { 2101, 0, 0, 0, 0, 2101 });
		// EnemyHeros[1] is the reserve from enemy slot 5: it waits unspawned at start point 5,
		// while my reserve waits with full mana.
		Unit reserve = gc.EnemyHeros[1];
		Assert.False(gc.MyUnit[1].isSpawn || reserve.isSpawn);
		Assert.Equal(gc.MyUnit[1].GetMaxMana(), gc.MyUnit[1].GetMana());
		Assert.Equal(gc.FindPlayerStartPoint(1, 5).transform.position, reserve.tr.position);
		Assert.True(Banned(gc.MyUnit[0]) && Banned(gc.EnemyHeros[0]) && !Banned(reserve));
		Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<UIBattleMain_ArenaCup>() != null, 10));
		UIBattleMain_ArenaCup ui = Object.FindObjectOfType<UIBattleMain_ArenaCup>();
		Assert.True(ui.BanHero.activeSelf);
		Assert.Equal("Ares", ui.lbBanHero1.text);

		// When the enemy front dies, its reserve spawns on the next step, banned like the front,
		// and the area stays undecided because a reserve has entered.
		Assert.True(Engine.RunUntil(() => gc.EnemyHeros[0].isDied, 120));
		Engine.Step();
		Assert.True(reserve.isSpawn && Banned(reserve));
		Assert.Equal(AreaClearType.None, gc.areaClearType);

		// Both enemies fall for a kill count of 2. The result lists seqs 100 and 105 even though
		// my reserve never spawned.
		Assert.True(Engine.RunUntil(() => ui.ResultWindow.activeSelf, 120));
		Assert.Equal(AreaClearType.Clear, gc.areaClearType);
		Assert.Equal(Localization.Get("Arena_Victory"), ui.lbResult.text);
		Assert.Equal("2", ui.lbTotalKill.text);
		Assert.Equal(new long[] { 100, 105 }, ui.ResultHeroSeqs);
		Assert.False(gc.MyUnit[1].isSpawn);
	}

	[Fact]
	public void CupBattle_OwnSideFailsOnlyAfterItsReserveHasDied()
	{
		// heroes 1003 do no damage
		GameController_ArenaCup gc = StartCup(new[] { 1003, 0, 0, 0, 0, 0, 1001 }, new[] { 1001, 1001 });
		// A front that deals no damage fills slot 0 and the reserve waits in slot 6 of seven. The
		// fight turns to Fail only after that reserve also dies, with 2 deaths.
		Assert.True(Engine.RunUntil(() => gc.MyUnit[0].isDied, 120));
		Engine.Step();
		Assert.True(gc.MyUnit[1].isSpawn && Banned(gc.MyUnit[1]));
		Assert.Equal(AreaClearType.None, gc.areaClearType);
		UIBattleMain_ArenaCup ui = Object.FindObjectOfType<UIBattleMain_ArenaCup>();
		Assert.True(Engine.RunUntil(() => ui.ResultWindow.activeSelf, 120));
		Assert.Equal(AreaClearType.Fail, gc.areaClearType);
		Assert.Equal("2", ui.lbDied.text);
	}

	/// <summary>Logs in as a seed user (by platform seq) and taps the lobby's cup button.</summary>
	static UIArenaCup OpenCup(string strPlatformSeq)
	{
		TestWorld.Login(true, strPlatformSeq);
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		// Twenty steps let the lobby finish its setup before the cup button is pressed; the screen
		// counts as ready once its user grid shows two entrants.
		Engine.Step(20);
		Assert.True(NGUITools.Click(MainLobbyController.mc.lobby.BtArenaCup.gameObject));
		UIArenaCup cup = null;
		Assert.True(TestWorld.RunUntil(() => (cup = Object.FindObjectOfType<UIArenaCup>()) != null && cup.GridUser.transform.childCount == 2));
		return cup;
	}

	/// <summary>From the cup screen: a tap on the target, the cup's party screen, then its start into the cup battle.</summary>
	static GameController_ArenaCup Attack(UIArenaCup cup, string strTarget, bool bReserve)
	{
		// The target is the user item whose name label matches, and the party screen must be the
		// current UI before its buttons are pressed.
		Assert.True(NGUITools.Click(cup.GetComponentsInChildren<UIArenaCupUserItem>().First(x => x.LbName.text == strTarget).gameObject));
		UIArenaCupParty party = null;
		Assert.True(TestWorld.RunUntil(() => (party = Object.FindObjectOfType<UIArenaCupParty>()) != null && MainLobbyController.GetCurrentUI() == eUI.UI_ARENA_CUP_PARTY));
		Engine.Step(2);
		// bReserve adds a reserve through the first reserve button before the start button is
		// pressed.
		if (bReserve)
			Assert.True(NGUITools.Click(party.BtReserve1.gameObject));
		Assert.True(NGUITools.Click(party.BtStart.gameObject));
		Assert.True(TestWorld.RunUntil(() => GameController.gc is GameController_ArenaCup));
		return (GameController_ArenaCup)GameController.gc;
	}

	[Fact]
	public void LobbyCupButtonShowsTheCupStateAndTheRoundsUsers()
	{
		UIArenaCup cup = OpenCup("cup");
		Assert.Equal(eUI.UI_ARENA_CUP, MainLobbyController.GetCurrentUI());
		// The seed user "cup" sees round of 16, its league, group 1, rank 2, 30 points and both
		// banned heroes by name.
		Assert.Equal(new[] { "Round of 16", "Division 3 Champions' Arena, league 1", "Group 1", "Rank 2", "30", "Ares", "Brin" },
			new[] { cup.LbRound.text, cup.LbLeague.text, cup.LbGroup.text, cup.LbRank.text, cup.LbPoint.text, cup.LbBanHero1.text, cup.LbBanHero2.text });
		UIArenaCupUserItem veteran = cup.GetComponentsInChildren<UIArenaCupUserItem>().First(x => x.LbName.text == "Veteran");
		Assert.Equal(new[] { "Lv.40", "50", "Rank 1" }, new[] { veteran.LbLevel.text, veteran.LbPoint.text, veteran.LbRank.text });
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void CupTargetPartyWithReserveBattleAndBackToTheLobby()
	{
		GameController_ArenaCup gc = Attack(OpenCup("cup"), "Veteran", true);
		// The enemy party has six heroes; my slots hold seq 21 in front and 22 in reserve slot 5
		// of seven.
		Assert.Equal(6, Singleton<AccountInfo>.instance.EnemyParty.Heroes.Count);
		Assert.Equal(new long[] { 21, 0, 0, 0, 0, 22, 0 }, Singleton<AccountInfo>.instance.PartyManager.party.SlotUID);
		Unit reserve = gc.MyUnit[1];
		// Neither reserve is in the field at the start; mine enters on the step after my front
		// dies, with the area still undecided.
		Assert.False(reserve.isSpawn || gc.EnemyHeros[5].isSpawn);
		Assert.True(Engine.RunUntil(() => gc.MyUnit[0].isDied, 120));
		Engine.Step();
		Assert.True(reserve.isSpawn);
		Assert.Equal(AreaClearType.None, gc.areaClearType);

		UIBattleMain_ArenaCup ui = Object.FindObjectOfType<UIBattleMain_ArenaCup>();
		Assert.True(Engine.RunUntil(() => ui.ResultWindow.activeSelf, 120));
		// By the time the result shows, the enemy's slot-5 reserve has also entered. For this seed
		// user the ban panel and labels stay hidden.
		Assert.True(gc.EnemyHeros[5].isSpawn);
		Assert.Equal(Localization.Get("Arena_Victory"), ui.lbResult.text);
		Assert.False(ui.BanHero.activeSelf);
		Assert.False(ui.lbBanHero1.gameObject.activeInHierarchy || ui.lbBanHero2.gameObject.activeInHierarchy);
		// OK returns to the main lobby scene, and the wait lasts until the lobby refresh
		// completes.
		Assert.True(NGUITools.Click(ui.btnResultOk.gameObject));
		Assert.True(TestWorld.RunUntil(() => SceneManager.GetActiveScene().name == LoadingController.MainLobbyScene && MainLobbyController.mc.bCompleteRefresh));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void CupBansApplyOnlyOnceFiveHundredStagesAreCleared()
	{
		// Logged in as the seed user "veteran", attacking "Cup" marks the enemy's creature 1001 as
		// banned, and the battle shows the ban panel.
		GameController_ArenaCup gc = Attack(OpenCup("veteran"), "Cup", false);
		Assert.True(Banned(gc.EnemyHeros.First(u => u.heroInfo.heroIndex == 1001)));
		Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<UIBattleMain_ArenaCup>() != null, 10));
		Assert.True(Object.FindObjectOfType<UIBattleMain_ArenaCup>().BanHero.activeSelf);
	}
}
