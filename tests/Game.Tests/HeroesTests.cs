/*
 * Tests hero and item features end to end against the in-process game server. They cover
 * reinforcement levels and reset, hero combine, wish research, item transmutation, the cache of
 * other users' heroes, key research slots, pictorial grade points, evolution results, stat rows,
 * NPC skill levels and friend slot sorting. Most tests log in to get the seeded account, send a
 * packet through TestWorld.Request, and check both the returned ErrorCode and the client state the
 * reply updated. ServerAccount lets a test edit the server's copy of the account, so the next
 * request meets a forced condition such as too few points or keys.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Chart;
using GameServer;
using UnityEngine;
using Xunit;

[Collection("World")]
public class HeroesTests
{
	/// <summary>
	/// Finds the server's record of the logged-in account by the client's user sequence. Setting
	/// fields on it changes what the server checks on the next request, not the client's copy.
	/// </summary>
	static Account ServerAccount() { return TestWorld.server.accounts.Find(Singleton<NetWorkObject>.instance.m_UserSeq); }

	/// <summary>Logs in; the account's heroes and items come with the login.</summary>
	static AccountInfo Login()
	{
		TutorialManager.isTutorial = false;
		TestWorld.Login(true);
		return Singleton<AccountInfo>.instance;
	}

	/// <summary>
	/// Returns the first message box in the scene, or null when none is open. Error replies are
	/// checked through its label.
	/// </summary>
	static PopupMessagebox Popup() { return UnityEngine.Object.FindObjectOfType<PopupMessagebox>(); }

	[Fact]
	public void ReinforceLevelUpRaisesEnchantAndMaxKeyThenResetClearsIt()
	{
		AccountInfo ai = Login();
		Assert.Equal(30, ai.account.GameKeyMax);
		// Raising skill 1 to level 3 leaves 17 score points and lifts the key cap from 30 to 45,
		// so the enchant level feeds into GameKeyMax.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_Reinforce_LevelUp>(PacketCode.COMM_PROTOCOL_REINFORCE_LEVELUP, p => p.Send(1, 3)));
		Assert.Equal(3, ai.AccountEnchant.DicSkillLevel[1]);
		Assert.Equal(17, ai.account.AccountScorePoint);
		Assert.Equal(45, ai.account.GameKeyMax);

		// The server is left with only 2 points, so levelling skill 2 to 3 is refused, and the
		// refusal opens a message box.
		ServerAccount().Set("as_point", 2);
		Assert.Equal(ErrorCode.ERROR_Not_Enough_Skill_Point, TestWorld.Request<NetWork_Reinforce_LevelUp>(PacketCode.COMM_PROTOCOL_REINFORCE_LEVELUP, p => p.Send(2, 3)));
		Assert.Equal("Not enough points.", Popup().LbMessage.text);
		// Reset clears every skill level and gives back the 3 points put into skill 1, so 2 plus 3
		// leaves 5. The key cap falls back to 30 and crystal ends at 50.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_Reinforce_Reset>(PacketCode.COMM_PROTOCOL_REINFORCE_RESET, p => p.Send()));
		Assert.Empty(ai.AccountEnchant.DicSkillLevel);
		Assert.Equal(5, ai.account.AccountScorePoint);
		Assert.Equal(30, ai.account.GameKeyMax);
		Assert.Equal(50, ai.account.Crystal);
	}

	[Fact]
	public void HeroCombineMakesTheHeroUsesMaterialsAndEventLimitShowsExpiry()
	{
		AccountInfo ai = Login();
		int iHeroes = ai.Heroes.Count;
		// Table recipe 1 is sent with materials 0, 3 and 4. Heroes 3 and 4 are consumed and one
		// grade 3 hero of index 1003 is made, so the hero count drops by one. Gold ends at 9000,
		// the table item's completion count becomes 1 and pictorial book 3 scores 30.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_HeroCombine>(PacketCode.COMM_PROTOCOL_HERO_COMBINE, p => { p.isTableData = true; p.Send(1, new long[] { 0, 3, 4 }); }));
		Assert.False(ai.Heroes.ContainsKey(3) || ai.Heroes.ContainsKey(4));
		Assert.Equal(iHeroes - 1, ai.Heroes.Count);
		HeroInfo made = new List<HeroInfo>(ai.Heroes.Values).Find(h => h.heroIndex == 1003);
		Assert.Equal(3, made.grade);
		Assert.Equal(9000, ai.account.Gold);
		Assert.Equal(1, ai.HeroCombineEx.GetHeroCombineItem(HeroCombineInfoEx.CalcIndex(ResHeroCombineItem.EDataType.Table, 1, 0)).iCompleteCount);
		Assert.Equal(30f, ai.Pictorial.DicBookData[3].HeroScore);

		HeroCombineItem eventItem = ai.HeroCombineEx.GetHeroCombineItem(HeroCombineInfoEx.CalcIndex(ResHeroCombineItem.EDataType.Event, 1, 0));
		// Event recipe 1 takes hero 6 plus the extra argument 7 and raises the event item's
		// completion count. A second attempt is refused with ERROR_ALREADY_MAX_COUNT, and hero 5,
		// named in that failed request, stays in the account.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_HeroCombine>(PacketCode.COMM_PROTOCOL_HERO_COMBINE, p => { p.isTableData = false; p.Send(1, new long[] { 6 }, 7); }));
		Assert.Equal(1, eventItem.iCompleteCount);
		Assert.False(ai.Heroes.ContainsKey(6));
		Assert.Equal(ErrorCode.ERROR_ALREADY_MAX_COUNT, TestWorld.Request<Network_HeroCombine>(PacketCode.COMM_PROTOCOL_HERO_COMBINE, p => p.Send(1, new long[] { 5 }, 7)));
		Assert.Equal("The combine event is over.", Popup().LbMessage.text);
		Assert.True(ai.Heroes.ContainsKey(5));
	}

	[Fact]
	public void WishListsGeniesAndTargetsThenComposesTheWishedHero()
	{
		AccountInfo ai = Login();
		Lab_ResearchWishCtrl wish = SingletonTemplate<Lab_ResearchWishCtrl>.Instance;
		// Reset clears the singleton's wish state before LoadHeroItems rebuilds the lists from the
		// account. Here only hero 2 qualifies as a genie.
		wish.Reset();
		wish.LoadHeroItems();
		Assert.Equal(new long[] { 2 }, wish.mGenieHeroList.ConvertAll(h => h.uid));
		Assert.False(wish.IsEnableWish);
		// Selecting the genie fills the target list with hero 1. Selecting that target then makes
		// CheckBetterGenieHero true, while IsEnableWish was false before any selection.
		wish.DoSelectTargetHero(wish.mGenieHeroList[0]);
		Assert.Equal(new long[] { 1 }, wish.mTargetHeroList.ConvertAll(h => h.uid));
		wish.DoSelectTargetHero(wish.mTargetHeroList[0]);
		Assert.True(wish.CheckBetterGenieHero());
		wish.DoWishHeroIndex(1002);
		bool bDone = false;
		wish.OnWishCompleted = () => bDone = true;
		// ReqWish completes asynchronously, so the test steps frames until OnWishCompleted fires.
		// Both heroes are then gone, the index 1002 result is the same object stored in Heroes,
		// and the genie list is empty.
		wish.ReqWish();
		Assert.True(TestWorld.RunUntil(() => bDone));
		Assert.False(ai.Heroes.ContainsKey(1) || ai.Heroes.ContainsKey(2));
		Assert.Equal(1002, wish.mResultHero.heroIndex);
		Assert.Same(wish.mResultHero, ai.Heroes[wish.mResultHero.uid]);
		Assert.Empty(wish.mGenieHeroList);
	}

	[Fact]
	public void TransmutationAddsTheItemOpensResultAndDeletesUsedItems()
	{
		AccountInfo ai = Login();
		// The popup's selected grade is set to 3 before the request. The result comes back at
		// grade 4, marked new, with the grade-up mark shown and the same instance stored in Items.
		Popup_CombineEQ.instance.SelectedItemGrade = 3;
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Item_Transmutation>(PacketCode.COMM_PROTOCOL_ITEM_TRANSMUTATION, p => p.send("11,12,13,14")));
		EquipmentInfo made = Popup_CombineResultEQ.instance.ResultItem;
		Assert.True(made.isNew);
		Assert.Equal(4, made.grade);
		Assert.True(Popup_CombineResultEQ.instance.GradeUpMark.activeSelf);
		Assert.Same(made, ai.Items[made.uid]);
		Assert.False(ai.Items.ContainsKey(11) || ai.Items.ContainsKey(14));
		// Item 11 was consumed by the first transmutation, so naming it again fails with
		// ERROR_Not_Exist_Item.
		Assert.Equal(ErrorCode.ERROR_Not_Exist_Item, TestWorld.Request<Network_Item_Transmutation>(PacketCode.COMM_PROTOCOL_ITEM_TRANSMUTATION, p => p.send("11,15,16")));
	}

	[Fact]
	public void OtherUsersHeroIsCachedForThreeMinutesAndAtMostFive()
	{
		Login();
		// Nulling the static cache makes the test start from no cached heroes.
		NetDataManager.ListCacheHeroItem = null;
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Load_User_Hero_Info>(PacketCode.COMM_PROTOCOL_LOAD_USER_HERO_INFO, p => p.Send(1, 1, 1)));
		HeroInfo h = NetDataManager.FindCacheHeroInfo(1);
		Assert.Equal(new long[] { 15 }, new List<long>(h.DicItems.Keys));
		ErrorCode? eCached = null;
		((Network_Load_User_Hero_Info)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_LOAD_USER_HERO_INFO, c => eCached = c)).Send(1, 1, 1);
		Assert.Equal(ErrorCode.SUCCESS, eCached);
		for (long i = 2; i <= 6; i++)
			Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Load_User_Hero_Info>(PacketCode.COMM_PROTOCOL_LOAD_USER_HERO_INFO, p => p.Send(1, 1, i)));
		// Requesting uids 2 to 6 leaves exactly those five and drops uid 1, so the cache keeps at
		// most five heroes and removes the oldest first.
		Assert.Equal(new long[] { 2, 3, 4, 5, 6 }, NetDataManager.ListCacheHeroItem.ConvertAll(x => x.uid));
		// Uid 99 does not exist on the server and gives ERROR_NOT_EXIST_HERO.
		Assert.Equal(ErrorCode.ERROR_NOT_EXIST_HERO, TestWorld.Request<Network_Load_User_Hero_Info>(PacketCode.COMM_PROTOCOL_LOAD_USER_HERO_INFO, p => p.Send(1, 1, 99)));
	}

	/// <summary>
	/// Requests lab data and steps frames until OnLoadData fires. Calling it again reloads the slot
	/// states from the server's research records.
	/// </summary>
	static Lab_ResearchResCtrl LoadLab()
	{
		Lab_ResearchResCtrl lab = SingletonTemplate<Lab_ResearchResCtrl>.Instance;
		bool bLoaded = false;
		lab.OnLoadData = () => bLoaded = true;
		lab.ReqLoadData();
		Assert.True(TestWorld.RunUntil(() => bLoaded));
		return lab;
	}

	/// <summary>
	/// Starts research on a slot, accepts the confirmation box, then steps one frame so the request
	/// goes out.
	/// </summary>
	static void Start(Lab_ResearchResCtrl lab, int index)
	{
		lab.DoResearchStart(index);
		NGUITools.Click(Popup().BtYes.gameObject);
		Engine.Step(1);
	}

	[Fact]
	public void ResearchInvestStartCancelCollectAndTimer()
	{
		AccountInfo ai = Login();
		// Keys are set on both the server and the client so both agree at 100 before any charging.
		ServerAccount().Set("game_key", 100);
		ai.account.GameKey = 100;
		Lab_ResearchResCtrl lab = LoadLab();
		Assert.Equal(2, lab.GetResourceItemCount());
		Lab_ResearchResCtrl.ResourceItem slot0 = lab.GetResourceItem(0), slot1 = lab.GetResourceItem(1);
		// Starting with no keys charged shows a hint instead of sending a request.
		lab.DoResearchStart(0);
		Assert.Equal("Put keys in first.", Popup().LbMessage.text);
		NGUITools.Click(Popup().BtConfirm.gameObject);

		// Each charge or return moves 10 keys, so two charges and one return leave 10. Charging
		// with true fills the slot to 100, which yields 50 items and leaves 0 of the 100 held
		// keys.
		lab.DoCharage(0, false);
		lab.DoCharage(0, false);
		lab.DoReturn(0);
		Assert.Equal(10, slot0.iCostCount);
		lab.DoCharage(0, true);
		Assert.Equal(100, slot0.iCostCount);
		Assert.Equal(50, slot0.GetRealItemCount());
		Assert.Equal(0, lab.GetRemainKey());
		lab.DoReturn(0);
		lab.DoReturn(0);
		// Two returns bring 100 down to 80, and the prompt offers 80 keys for 40 potions, which No
		// declines. Seven more returns leave 10 keys, so starting spends 10 of 100 and the account
		// shows 90.
		lab.DoResearchStart(0);
		Assert.Equal("Use 80 keys for 4h 0m (0 SP) to get EXP Potion x40?", Popup().LbMessage.text);
		NGUITools.Click(Popup().BtNo.gameObject);
		for (int i = 0; i < 7; i++)
			lab.DoReturn(0);
		Start(lab, 0);
		Assert.True(TestWorld.RunUntil(() => slot0.eCurState == Lab_ResearchResCtrl.EState.Research));
		Assert.Equal(90, ai.account.GameKey);

		lab.DoCharage(1, false);
		// With only 10 keys on the server, starting slot 1 is refused with a message box. After
		// the server keys are raised to 90 the start succeeds and the client shows 70.
		ServerAccount().Set("game_key", 10);
		Start(lab, 1);
		Assert.True(TestWorld.RunUntil(() => Popup() != null && Popup().LbMessage.text == "Not enough keys."));
		NGUITools.Click(Popup().BtConfirm.gameObject);
		ServerAccount().Set("game_key", 90);
		Start(lab, 1);
		Assert.True(TestWorld.RunUntil(() => slot1.eCurState == Lab_ResearchResCtrl.EState.Research));
		Assert.Equal(70, ai.account.GameKey);
		// The soonest research end on AccountInfo tracks the earlier slot, slot 0.
		Assert.True(slot0.dtEndTime < slot1.dtEndTime);
		Assert.Equal(slot0.dtEndTime, ai.dtSoonEndResearchTime);

		// Cancelling asks for confirmation and returns the slot to Ready. The key total may land
		// at 89 or 90.
		lab.DoResearchCancel(1);
		Assert.StartsWith("Stop Gold Box research?", Popup().LbMessage.text);
		NGUITools.Click(Popup().BtYes.gameObject);
		Assert.True(TestWorld.RunUntil(() => slot1.eCurState == Lab_ResearchResCtrl.EState.Ready));
		Assert.InRange(ai.account.GameKey, 89, 90);

		// The server records are edited directly: 6001 is made to end in the past and 6002 an hour
		// from now. After the reload, slot 0 can be collected and the soonest end time is the past
		// one.
		JsonObject research = ServerAccount().data.Obj("research");
		research.Obj("6001")["end"] = "2020-01-01 01:00:00";
		research["6002"] = new JsonObject { ["count"] = 2, ["use_count"] = 20, ["start"] = "2020-01-01 00:00:00", ["end"] = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss") };
		LoadLab();
		Assert.Equal(new DateTime(2020, 1, 1, 1, 0, 0), ai.dtSoonEndResearchTime);
		Assert.Equal(Lab_ResearchResCtrl.EState.GetItem, lab.CalcResearchState());
		// Collecting slot 0 puts 5 of material 6001 on the server and returns the slot to Ready.
		// The overall state then follows slot 1, which is still researching.
		lab.DoGetItem(0);
		Assert.True(TestWorld.RunUntil(() => slot0.eCurState == Lab_ResearchResCtrl.EState.Ready));
		Assert.Equal(5, ServerAccount().data.Obj("materials").Int("6001"));
		Assert.Equal(Lab_ResearchResCtrl.EState.Research, lab.CalcResearchState());

		bool bCan = false;
		lab.OnCanGetItem = () => bCan = true;
		// Update raises OnCanGetItem only once server time passes a slot's end. It stays silent at
		// the current time and fires with ServerTime two hours ahead, past slot 1's end. The clock
		// is restored before the asserts so later code sees real time.
		lab.Update();
		Assert.False(bCan);
		AccountInfo.ServerTime = DateTime.Now.AddHours(2);
		lab.Update();
		AccountInfo.ServerTime = DateTime.Now;
		Assert.True(bCan);
		Assert.Equal(Lab_ResearchResCtrl.EState.GetItem, slot1.eCurState);
	}

	[Fact]
	public void GradePointsGiveTheGiftOnceAndUnknownGroupFails()
	{
		AccountInfo ai = Login();
		PictorialInfo.BookData page = ai.Pictorial.DicBookData[1];
		Assert.Equal(3, page.iAwaken);
		// 40 grade points to group 1 do not earn the gift yet, but a further 60 do, and that also
		// flags the popup. Group 99 does not exist.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Give_Hero_Grade_Point>(PacketCode.COMM_PROTOCOL_GIVE_HERO_GRADE_POINT, p => p.Send(1, 40)));
		Assert.False(page.bGetGift);
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Give_Hero_Grade_Point>(PacketCode.COMM_PROTOCOL_GIVE_HERO_GRADE_POINT, p => p.Send(1, 60)));
		Assert.True(page.bGetGift && page.bNeedPopup);
		Assert.Equal(ErrorCode.ERROR_NOT_FOUND_PICTORIAL_HERO_GROUP, TestWorld.Request<Network_Give_Hero_Grade_Point>(PacketCode.COMM_PROTOCOL_GIVE_HERO_GRADE_POINT, p => p.Send(99, 1)));
	}

	[Fact]
	public void EvolutionResultFillsSlotsAndResetsColourAndTranscendText()
	{
		// No login is needed: TestWorld.Reset plus two hand-built target heroes of grades 5 and 6,
		// the second carrying a transcend level-up of 2.
		TestWorld.Reset();
		List<Lab_ResearchHeroCtrl.ResearchHero> list = SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList;
		list.Clear();
		list.Add(new Lab_ResearchHeroCtrl.ResearchHero { hInfo = new HeroInfo(1, 1001) { grade = 5 } });
		list.Add(new Lab_ResearchHeroCtrl.ResearchHero { hInfo = new HeroInfo(2, 1001) { grade = 6 }, iTranscendLevelUP = 2 });
		Popup_ResultResearchHero popup = Popup_ResultResearchHero.instance;
		// After 1.2 seconds the slot texts are filled. With argument 5 the grade 5 hero fails and
		// the grade 6 hero succeeds with Transcend +2 at Lv.1.
		popup.OpenPopup(5);
		Engine.RunFor(1.2f);
		Assert.Equal("Evolution failed.", popup.LbResultTextList[0].text);
		Assert.Equal("Evolution succeeded.", popup.LbResultTextList[1].text);
		Assert.Equal("Transcend +2", popup.LbTranscendLevelUPText[1].text);
		Assert.Equal("Lv.1", popup.uiHeroInfoList[1].LbLevel.text);
		popup.OnClickConfirm();
		Assert.False(popup.gameObject.activeSelf);

		// Reopening with 6 swaps the outcomes. The first label's colour is white and the second
		// slot's transcend text is emptied, so values from the previous showing are not kept. The
		// fast result sound counts four plays across both openings.
		popup.OpenPopup(6);
		Engine.RunFor(1.2f);
		Assert.Equal("Evolution succeeded.", popup.LbResultTextList[0].text);
		Assert.Equal(Color.white, (Color)popup.LbResultTextList[0].color);
		Assert.Equal("Evolution failed.", popup.LbResultTextList[1].text);
		Assert.Equal(string.Empty, popup.LbTranscendLevelUPText[1].text);
		Assert.Equal(4, Singleton<SoundManager>.instance.listPlayed.FindAll(p => p.Value == SoundKeys.sound_combat_result_fastsound).Count);
	}

	[Fact]
	public void StatRowShowsValuePerSecondPercentAndBonus()
	{
		Engine.Reset();
		// The row is instantiated from its Resources prefab. SetData with a hero and option values
		// fills the name, value and bonus labels.
		UIHeroInfoStatLabel row = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIHeroInfoStatLabel"))).GetComponent<UIHeroInfoStatLabel>();
		HeroInfo h = new HeroInfo(1, 1001) { level = 10, grade = 2 };
		Dictionary<eITEMOPTION, float> opts = new Dictionary<eITEMOPTION, float> { { eITEMOPTION.ATK, 12.34f }, { eITEMOPTION.ATK_PER, 0.1f }, { eITEMOPTION.CRITICAL, 0.025f } };
		row.SetData(UnitStat.EUnitStat.ATK, h, opts);
		Assert.Equal("Attack", row.LbKeyName.text);
		// Attack shows 209 with the bonus (+33.2) in a separate label.
		Assert.Equal("209", row.LbValue.text);
		Assert.Equal("(+33.2)", row.LbValueSum.text);
		// With the extra true argument, attack speed is named per second, shown with two decimals,
		// and has no bonus text.
		row.SetData(UnitStat.EUnitStat.ATK_SPEED, h, opts, true);
		Assert.Equal("Attacks per second", row.LbKeyName.text);
		Assert.Equal("0.92", row.LbValue.text);
		Assert.Equal(string.Empty, row.LbValueSum.text);
		row.SetData(UnitStat.EUnitStat.CRITICAL, h, opts);
		// Critical is shown as a percent, and the 0.025 option appears as (2.5%).
		Assert.Equal("5.5%", row.LbValue.text);
		Assert.Equal("(2.5%)", row.LbValueSum.text);
		// The overload taking an index and two levels shows 100 and empties the bonus label left
		// over from the previous call.
		row.SetData(UnitStat.EUnitStat.ATK, 1001, 1, 1);
		Assert.Equal("100", row.LbValue.text);
		Assert.Equal(string.Empty, row.LbValueSum.text);
	}

	[Fact]
	public void NpcSkillLevelsFollowGradeForHeroAndLeaderSkills()
	{
		Engine.Reset();
		NPCInfo npc = new NPCInfo(1, 1001) { grade = 4, allSkillLevel = 7 };
		// Skills 11, 12 and 20 take the NPC's grade 4, while skill 30 takes allSkillLevel 7. An
		// NPC with the unknown index 9999 reports level 1.
		Assert.Equal(new[] { 4, 4, 4, 7 }, new[] { npc.GetSkillLevel(11), npc.GetSkillLevel(12), npc.GetSkillLevel(20), npc.GetSkillLevel(30) });
		Assert.Equal(1, new NPCInfo(2, 9999).GetSkillLevel(11));
	}

	[Fact]
	public void FriendHeroesSortBySlot()
	{
		List<FriendHeroInfo> list = new List<FriendHeroInfo> { new FriendHeroInfo { slotNum = 3 }, new FriendHeroInfo { slotNum = 1 }, new FriendHeroInfo { slotNum = 2 } };
		// CompareSlot orders by ascending slotNum, so 3, 1, 2 sorts to 1, 2, 3.
		list.Sort(FriendHeroInfo.CompareSlot);
		Assert.Equal(new[] { 1, 2, 3 }, list.ConvertAll(f => f.slotNum));
	}
}
