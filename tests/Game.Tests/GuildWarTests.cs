/*
 * Drives the guild war screens from the lobby against the guildwar JSON on the test server,
 * reading private UI fields by reflection through Get. OpenWar logs in, can edit the war data
 * before the screen asks for it, opens the guild war menu and waits until it is filled in. Visit
 * opens an enemy guild's map from the board, and Fight taps a guard, accepts any warning and
 * starts the arena battle from the party screen. Tests check labels and sprites on these screens
 * and, after battles, the logs and stars in the server's war data.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("World")]
public class GuildWarTests
{
	/// <summary>
	/// Instance fields of any visibility.
	/// </summary>
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>
	/// Reads a field by name, private ones included; if the name does not match, GetField returns
	/// null and the call throws.
	/// </summary>
	static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, Any).GetValue(o); }

	/// <summary>
	/// Returns the live JsonObject rather than a copy of it, so changes made here alter what the
	/// server sends next.
	/// </summary>
	static JsonObject War() { return TestWorld.server.accounts.Find(Singleton<NetWorkObject>.instance.m_UserSeq).data["guildwar"].AsObject(); }

	/// <summary>Into the lobby, then the lobby opens the guild war screen and it loads the war.</summary>
	static UIGuildWar OpenWar(Action<JsonObject> changeWar = null)
	{
		TestWorld.Login();
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		// The edit is applied after login but before the menu opens, so the screen loads the
		// changed data.
		if (changeWar != null)
			changeWar(War());
		MainLobbyController.mc.OpenMenu(eUI.UI_GUILDWAR);
		UIGuildWar war = null;
		// Waits until the screen exists, its first guild list has entries and the board is active,
		// and on failure shows the engine's exceptions.
		Assert.True(TestWorld.RunUntil(() => (war = Object.FindObjectOfType<UIGuildWar>()) != null && war.ListGuilds[0].Count > 0 && war.WarBoard.gameObject.activeSelf), string.Join("\n", Engine.exceptions));
		// Twenty more frames are stepped after the data appears.
		Engine.Step(20);
		return war;
	}

	static UIGuildWarMap Visit(UIGuildWar war, int iGuildItem)
	{
		// Clicks the board's guild item at this index and waits until the map has listed the enemy
		// guards.
		UIGW_GuildItem item = Get<UIGW_GuildItem[]>(war.WarBoard, "GuildItems")[iGuildItem];
		Assert.True(NGUITools.Click(item.gameObject));
		Assert.True(TestWorld.RunUntil(() => war.WarMap.ListEnemyMembers.Count > 0));
		return war.WarMap;
	}

	/// <summary>
	/// Picks the i-th guard slot from the elite row or the normal row.
	/// </summary>
	static UIGW_GuildGuard Guard(UIGuildWarMap map, bool bElite, int i) { return Get<UIGW_GuildGuard[]>(map, bElite ? "EnemyItems_Elite" : "EnemyItems_Normal")[i]; }

	/// <summary>
	/// The current message box, or null if none is open.
	/// </summary>
	static PopupMessagebox Popup() { return Object.FindObjectOfType<PopupMessagebox>(); }

	/// <summary>Taps the guard, accepts a warning if one shows, and starts the battle from the party screen.</summary>
	static GameController_Arena Fight(UIGuildWarMap map, bool bElite, int i)
	{
		// Accepts a warning with BtYes if one appears; Visit has already left no popup open before
		// this point.
		Assert.True(NGUITools.Click(Guard(map, bElite, i).gameObject));
		if (Popup() != null)
			NGUITools.Click(Popup().BtYes.gameObject);
		UIGuildWarParty party = null;
		Assert.True(TestWorld.RunUntil(() => (party = Object.FindObjectOfType<UIGuildWarParty>()) != null));
		NGUITools.Click(party.BtStart.gameObject);
		// Waits until the battle controller is the arena kind, which guild war battles use.
		Assert.True(TestWorld.RunUntil(() => GameController.gc is GameController_Arena));
		return (GameController_Arena)GameController.gc;
	}

	[Fact]
	public void WarScreenShowsStarShareAndBoardWithTabsLogsAndFold()
	{
		UIGuildWar war = OpenWar();
		Assert.Equal(UIGuildWar.EGuildWarState.WAR_ING, war.GuildWarState);
		Assert.Equal(3, Singleton<AccountInfo>.instance.account.GuildWarRemainCount);
		Assert.Equal("Guild War", MainLobbyController.mc.TopInfo.LbTitle.text);

		UIGuildWar_StarShare share = war.StarShare;
		SimpleSlider[] sliders = Get<SimpleSlider[]>(share, "GuildSliders");
		Assert.Equal(new[] { "Dawn", "Ember", "Gale" }, Array.ConvertAll(Get<UILabel[]>(share, "GuildNames"), l => l.text)[0..3]);
		// The first slider holds Dawn's 20 stars as a share of 45.
		Assert.Equal(20f / 45f, sliders[0].Slider.value, 4);
		// Only three guilds take part, so the fourth slider is hidden.
		Assert.False(sliders[3].gameObject.activeSelf);
		Assert.Equal("R_b", share.SpDot[2].spriteName);
		Assert.Equal("League 2 - Squad 1", share.LbLeague.text);

		UIGuildWar_Board board = war.WarBoard;
		Assert.Equal("20", Get<UILabel>(board, "LbGuildStar").text);
		UIGW_GuildItem[] guilds = Get<UIGW_GuildItem[]>(board, "GuildItems");
		// The board lists the other guilds only, Ember then Gale, and the third slot is hidden.
		Assert.Equal("Ember", guilds[0].LbName.text);
		Assert.Equal("Gale", guilds[1].LbName.text);
		Assert.Equal("GuildMark_2", guilds[1].Mark.SpMark.spriteName);
		Assert.False(guilds[2].gameObject.activeSelf);

		UIButton[] tabs = Get<SimpleTabs>(board, "Tabs").Tabs;
		// Tab 1 shows members with their stars and attacks.
		Assert.True(NGUITools.Click(tabs[1].gameObject));
		UIGW_MemberItem[] members = Get<UIGW_MemberItem[]>(board, "MemberItems");
		Assert.Equal("Ari", members[0].LbName.text);
		Assert.Equal("2", members[0].LbStar.text);
		Assert.Equal("1/5", members[0].LbAttackCount.text);
		Assert.Equal("Bo", members[1].LbName.text);
		Assert.False(members[2].gameObject.activeSelf);
		// Clicking a member opens its battle log; clicking again closes it.
		Assert.True(NGUITools.Click(members[0].gameObject));
		Assert.Equal("Ari > Kai +2\nAri < Kai -3", members[0].LbLog.text);
		Assert.True(NGUITools.Click(members[0].gameObject));
		Assert.False(members[0].GoLog.activeSelf);

		UIGW_LogItem[] logs = Get<UIGW_LogItem[]>(board, "WarLogItems");
		// Tab 2 lists only the ">" entries and tab 3 only the "<" entries.
		Assert.True(NGUITools.Click(tabs[2].gameObject));
		Assert.Equal("Guest > Mo +1", logs[0].LbText.text);
		Assert.Equal("Ari > Kai +2", logs[1].LbText.text);
		Assert.False(logs[2].gameObject.activeSelf);
		Assert.True(NGUITools.Click(tabs[3].gameObject));
		Assert.Equal("Ari < Kai -3", logs[0].LbText.text);
		Assert.False(logs[1].gameObject.activeSelf);

		GameObject moving = Get<GameObject>(board, "MovingTarget");
		// The first fold slides the board to x = -580 with the arrow unflipped; the second brings
		// it back to 0 and flips the arrow.
		board.DoFold();
		Engine.Step(2);
		Assert.Equal(-580f, moving.transform.localPosition.x);
		Assert.Equal(UIBasicSprite.Flip.Nothing, Get<UISprite>(board, "SpArrow").flip);
		board.DoFold();
		Engine.Step(2);
		Assert.Equal(0f, moving.transform.localPosition.x);
		Assert.Equal(UIBasicSprite.Flip.Horizontally, Get<UISprite>(board, "SpArrow").flip);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void EnemyMapShowsGuardsAndAttackRulesLeadToThePartyScreen()
	{
		UIGuildWar war = OpenWar();
		UIGuildWarMap map = Visit(war, 0);
		// The map hides the lobby's top bar.
		Assert.False(MainLobbyController.mc.TopInfo.gameObject.activeSelf);
		Assert.Equal("Ember", Get<UILabel>(map, "LbEnemyName").text);
		Assert.Equal("Dawn", Get<UILabel>(map, "LbMyName").text);
		Assert.Equal("+3", Get<UILabel>(map, "LbStealStar").text);
		Assert.Equal("-3", Get<UILabel>(map, "LbLoseStar").text);
		Assert.Equal("12", Get<UILabel>(map, "LbHasStar").text);
		// The attack count carries a green color tag while attacks remain.
		Assert.Equal("Attacks[00FF00]3/5", Get<UILabel>(map, "LbMyAttackCount").text);
		Assert.False(map.GoNotMyTeamNoti.activeSelf);
		Assert.Equal("Kai", Guard(map, true, 0).LbName.text);
		Assert.Equal("Lin", Guard(map, true, 1).LbName.text);
		Assert.Equal("Mo", Guard(map, false, 0).LbName.text);
		Assert.Equal("Nia", Guard(map, false, 1).LbName.text);
		Assert.False(Guard(map, false, 2).gameObject.activeSelf);
		// A guard with no stars left is not marked attackable.
		Assert.False(Guard(map, false, 1).GoAttackable.activeSelf);
		// While the map is open the board shows the enemy's 12 stars and hides tab 2; after
		// ReturnMenu it shows 20 again.
		Assert.Equal("12", Get<UILabel>(war.WarBoard, "LbGuildStar").text);
		Assert.False(Get<SimpleTabs>(war.WarBoard, "Tabs").Tabs[2].gameObject.activeSelf);

		// no stars left, then the taken-stars warning declined
		Assert.True(NGUITools.Click(Guard(map, false, 1).gameObject));
		Assert.Equal("This guard has no stars left.", Popup().LbMessage.text);
		NGUITools.Click(Popup().BtConfirm.gameObject);
		Assert.True(NGUITools.Click(Guard(map, false, 0).gameObject));
		Assert.Equal("You already took 1 star(s) from this guard; you can take 2 more. Attack anyway?", Popup().LbMessage.text);
		NGUITools.Click(Popup().BtNo.gameObject);
		// After declining, no popup is left and the current UI is still the guild war screen.
		Engine.Step(5);
		Assert.Null(Popup());
		Assert.Equal(eUI.UI_GUILDWAR, MainLobbyController.GetCurrentUI());

		// back to the war view, which loads again
		map.ReturnMenu();
		Assert.True(TestWorld.RunUntil(() => !map.gameObject.activeSelf && Get<UILabel>(war.WarBoard, "LbGuildStar").text == "20"));
		Assert.True(MainLobbyController.mc.TopInfo.gameObject.activeSelf);
		Assert.True(war.StarShare.gameObject.activeSelf);

		// an elite with few stars: warned, accepted, attacked
		map = Visit(war, 0);
		Assert.True(NGUITools.Click(Guard(map, true, 1).gameObject));
		Assert.Equal("This guard has only 2 star(s) left. Attack anyway?", Popup().LbMessage.text);
		NGUITools.Click(Popup().BtYes.gameObject);
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.GetCurrentUI() == eUI.UI_GUILDWAR_PARTY && Object.FindObjectOfType<UIGuildWarParty>() != null));
		Assert.Equal("Lin", Object.FindObjectOfType<UIGuildWarParty>().LbEnemyName.text);
		Assert.Equal(new[] { "Guild War Party", "Guild War" }, new[] { MainLobbyController.mc.TopInfo.LbTitle.text, Object.FindObjectOfType<UIGuildWarParty>().LbMapName.text });
		EnemyPartyInfo enemy = Singleton<AccountInfo>.instance.EnemyParty;
		Assert.Equal("Lin", enemy.strUserName);
		Assert.Equal("Ember", enemy.GuildName);
		// Accepting the attack loads Lin's party and guild into AccountInfo.EnemyParty.
		Assert.Equal(4, enemy.GuildMarkIndex);
		Assert.Equal(105, enemy.Heroes[enemy.HeroSeq[0]].heroIndex);
		Assert.Equal(0, enemy.HeroSeq[1]);
		Assert.Equal(eBattleMode.GUILDWAR, SceneController.Mode);
		Assert.Equal(9000, SceneController.MapInfo.index);
		// The end packet has already been set up for an elite attack with no stars lost.
		NetWork_GuildWarEnd end = (NetWork_GuildWarEnd)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_END);
		Assert.True(end.is_elite);
		Assert.Equal(0, end.iLoseStarByMeCount);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void AttackFightsTheGuardAndItsStarsReachTheServer()
	{
		GameController_Arena gc = Fight(Visit(OpenWar(), 0), false, 0);
		// Mo's party is the single hero 106.
		Assert.Equal(106, Assert.Single(gc.EnemyHeros).heroInfo.heroIndex);
		Assert.True(Engine.RunUntil(() => gc.battleState == GameController.BattleState.BattleExit, 120));
		// Using one attack takes the remaining count from 3 to 2.
		Assert.True(TestWorld.RunUntil(() => Singleton<AccountInfo>.instance.account.GuildWarRemainCount == 2));
		// The new log sits at index 3, after the three seeded logs, and records 2 stars taken from
		// Mo.
		JsonObject log = War()["logs"].AsArray()[3].AsObject();
		Assert.Equal("Mo", log["def"].GetValue<string>());
		Assert.Equal(2, log["star"].GetValue<int>());
		// Mo had 1 star taken and 2 left, so taking 2 more leaves 1.
		Assert.Equal(1, War()["guilds"][1]["members"][2]["star"].GetValue<int>());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void FlawlessWinOverAnEliteTakesItsFourStars()
	{
		// Kai's party is replaced with hero 106 before the war loads, so the elite can be beaten.
		GameController_Arena gc = Fight(Visit(OpenWar(w => w["guilds"][1]["members"][0]["party"] = new JsonArray(106)), 0), true, 0);
		Assert.True(Engine.RunUntil(() => gc.battleState == GameController.BattleState.BattleExit, 120));
		// The win is flawless only if none of the player's units died.
		Assert.False(gc.MyUnit.Exists(u => u.isDied));
		Assert.True(TestWorld.RunUntil(() => Singleton<AccountInfo>.instance.account.GuildWarRemainCount == 2));
		Assert.Equal(4, War()["logs"].AsArray()[3]["star"].GetValue<int>());
		// Four stars are taken and Kai has none left.
		Assert.Equal(0, War()["guilds"][1]["members"][0]["star"].GetValue<int>());
	}

	[Fact]
	public void OwnGuildMapShowsGuardDefenceAndMissionBoard()
	{
		UIGuildWar war = OpenWar();
		war.OnClick_MyGuild();
		UIGuildWarMap map = war.WarMap;
		Assert.True(TestWorld.RunUntil(() => map.ListEnemyMembers.Count == 2));
		// On the player's own guild map the steal label and own name are hidden.
		Assert.False(Get<UILabel>(map, "LbStealStar").gameObject.activeSelf);
		Assert.False(Get<UILabel>(map, "LbMyName").gameObject.activeSelf);
		Assert.Equal("Ari", Guard(map, true, 0).LbName.text);
		Assert.Equal("Bo", Guard(map, false, 0).LbName.text);

		// Tapping an own guard opens its defence party instead of an attack.
		Assert.True(NGUITools.Click(Guard(map, true, 0).gameObject));
		Popup_DefenceParty party = null;
		Assert.True(TestWorld.RunUntil(() => (party = Object.FindObjectOfType<Popup_DefenceParty>()) != null && party.gameObject.activeSelf));
		Assert.Equal("Ari", party.LbName.text);
		Assert.Equal("101,102", party.LbParty.text);
		Assert.Equal("+2 / 4", party.LbStar.text);
		Assert.Equal("1 / 1", party.LbCount.text);

		// The mission order opens the guild board with its message.
		map.OnClick_MissionOrder();
		Assert.Equal("Ari: Take Ember's elites first.", Popup_GuildBoard.instance.LbText.text);
		Assert.True(Popup_GuildBoard.instance.gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void OtherTeamIsViewOnlyAndNoAttacksLeftIsRefused()
	{
		// With no attacks left, a map is built by hand and opened on a team-1 guild.
		UIGuildWar war = OpenWar(w => w["remain"] = 0);
		UIGuildWarMap map = war.WarMap = UIGuildWarMap.CreateComponent(war.transform);
		map.OpenUI(war, war.ListGuilds[1][0], 1);
		Assert.True(TestWorld.RunUntil(() => map.ListEnemyMembers.Count == 1));
		// For another team the map shows the not-my-team notice, a G_b dot and a gray count, and
		// tapping a guard opens no popup.
		Assert.True(map.GoNotMyTeamNoti.activeSelf);
		Assert.Equal("G_b", map.SpMyDot.spriteName);
		Assert.Equal("Attacks[CCCCCC]0/5", Get<UILabel>(map, "LbMyAttackCount").text);
		Assert.True(NGUITools.Click(Guard(map, false, 0).gameObject));
		Assert.Null(Popup());

		// Moving to a guild on the player's own team, tapping a guard is refused because all
		// attacks are used.
		war.OpenGuildMap(war.ListGuilds[0][1]);
		Assert.True(TestWorld.RunUntil(() => map.ListEnemyMembers.Count == 4));
		Assert.True(NGUITools.Click(Guard(map, true, 0).gameObject));
		Assert.Equal("You have used all 5 attacks.", Popup().LbMessage.text);
		// Direct requests are also refused by the server: 9201 for played count, 9101 as not a
		// target, and 9201 as not a guard.
		Assert.Equal(ErrorCode.ERROR_GUILDWAR_NOT_MY_PLAYED_COUNT, TestWorld.Request<NetWork_GuildWar_LoadAttackParty>(PacketCode.COMM_PROTOCOL_GUILDWAR_LOADATTACK_PARTY, p => p.Send(9201, false)));
		Assert.Equal(ErrorCode.ERROR_GUILDWAR_NOT_TARGET, TestWorld.Request<NetWork_GuildWar_LoadAttackParty>(PacketCode.COMM_PROTOCOL_GUILDWAR_LOADATTACK_PARTY, p => p.Send(9101, false)));
		Assert.Equal(ErrorCode.ERROR_GUILDWAR_NOT_GUARD_MEMBER, TestWorld.Request<NetWork_GuildWar_Guard_Info>(PacketCode.COMM_PROTOCOL_GUILDWAR_GUARD_INFO, p => p.Send(9201)));
	}

	[Fact]
	public void CollectorAttacksAnyTeamWithoutWarnings()
	{
		// With roll set to 3, the elite with two stars left gives no warning popup and goes
		// straight to the party screen.
		UIGuildWar war = OpenWar(w => w["roll"] = 3);
		UIGuildWarMap map = Visit(war, 0);
		Assert.True(NGUITools.Click(Guard(map, true, 1).gameObject));
		Assert.Null(Popup());
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.GetCurrentUI() == eUI.UI_GUILDWAR_PARTY));
		Assert.Equal("Lin", Singleton<AccountInfo>.instance.EnemyParty.strUserName);
	}

	[Fact]
	public void StatusTableRowsCellsAndTotals()
	{
		TestWorld.Reset();
		UIGuildWarStatusTableRow row = Object.Instantiate(Resources.Load<UIGuildWarStatusTableRow>("UIGuildWarStatusTableRow"));
		UIGuildWarStatusTableTotal total = Object.Instantiate(Resources.Load<UIGuildWarStatusTableTotal>("UIGuildWarStatusTableTotal"));

		GuildWarStatusInfo info = new GuildWarStatusInfo(7001, 20);
		info.records[7002] = new GuildWarStatusInfo.Record(7002, 3, 5);
		// The row fills column 0 from the attack record and, with no defence record, shows zeros
		// in column 1.
		row.SetData(new GuildCrestInfo { name = "Ember", mark_index = 4 }, info.records[7002], null);
		Assert.Equal("Ember", row.lbGuildName.text);
		Assert.Equal("GuildMark_4", row.uiEmblem.SpMark.spriteName);
		Assert.Equal("Attacks 3", row.uiColumns[0].lbAttackCount.text);
		Assert.Equal("Stars taken 5", row.uiColumns[0].lbLootingStarCount.text);
		Assert.Equal("Defences 0", row.uiColumns[1].lbAttackCount.text);
		Assert.Equal("Stars lost 0", row.uiColumns[1].lbLootingStarCount.text);

		GuildWarStatusInfo.Record atk = new GuildWarStatusInfo.Record(), def = new GuildWarStatusInfo.Record();
		// Adds the row's attack record (3 attacks, 5 stars) to atk.
		row.SumRecord(atk, UIGuildWarStatusTableRow.BattleType.Attack);
		// A null crest keeps the name the row already shows.
		row.SetData(null, new GuildWarStatusInfo.Record(7003, 1, 2), new GuildWarStatusInfo.Record(7003, 4, 1));
		Assert.Equal("Ember", row.lbGuildName.text);
		// After adding the second row, atk holds 3+1 = 4 attacks and 5+2 = 7 stars, while def
		// holds the defence record's 1 star lost.
		row.SumRecord(atk, UIGuildWarStatusTableRow.BattleType.Attack);
		row.SumRecord(def, UIGuildWarStatusTableRow.BattleType.Defence);
		total.SetData(atk, def);
		Assert.Equal("Attacks 4", total.columns[0].lbAttackCount.text);
		Assert.Equal("Stars taken 7", total.columns[0].lbLootingStarCount.text);
		Assert.Equal("Stars lost 1", total.columns[1].lbLootingStarCount.text);
		// Clear resets the record, and a new GuildWarStatusInfo starts with no records.
		atk.Clear();
		Assert.Equal(0, atk.attackCount);
		Assert.Empty(new GuildWarStatusInfo().records);
	}

	[Fact]
	public void StarShareWithoutLeagueHidesIt()
	{
		TestWorld.Reset();
		UIGuildWar_StarShare share = Object.Instantiate(Resources.Load<UIGuildWar>("UIGuildWar").StarShare);
		// With a null league the label is hidden; guilds are ordered by stars, so B with 9 comes
		// first and gets the G_b dot.
		share.OpenUI(new List<GuildCrestInfo> { new GuildCrestInfo { name = "A", has_star = 3, team_index = 2 }, new GuildCrestInfo { name = "B", has_star = 9, team_index = 1 } }, null);
		Assert.False(share.LbLeague.gameObject.activeSelf);
		Assert.Equal("B", Get<UILabel[]>(share, "GuildNames")[0].text);
		Assert.Equal("G_b", share.SpDot[0].spriteName);
		// The second slider shows A's share as 3/30, and the third slider is hidden because only
		// two guilds are given.
		Assert.Equal(3f / 30f, Get<SimpleSlider[]>(share, "GuildSliders")[1].Slider.value, 4);
		Assert.False(Get<SimpleSlider[]>(share, "GuildSliders")[2].gameObject.activeSelf);
		share.CloseUI();
		Assert.False(share.gameObject.activeSelf);
	}
}
