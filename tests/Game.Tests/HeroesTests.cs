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
	static Account ServerAccount() { return TestWorld.server.accounts.Find(Singleton<NetWorkObject>.instance.m_UserSeq); }

	/// <summary>Logs in and gives the client the heroes and items the server holds for the account.</summary>
	static AccountInfo Login()
	{
		TutorialManager.isTutorial = false;
		TestWorld.Login();
		AccountInfo ai = Singleton<AccountInfo>.instance;
		foreach (JsonNode n in ServerAccount().data.Arr("heroes"))
		{
			JsonObject h = (JsonObject)n;
			ai.Heroes[h.Long("seq")] = new HeroInfo(h.Long("seq"), h.Int("index")) { level = h.Int("level"), grade = h.Int("grade"), awakening = h.Int("awaken") };
		}
		foreach (JsonNode n in ServerAccount().data.Arr("items"))
		{
			JsonObject i = (JsonObject)n;
			ai.Items[i.Long("seq")] = new EquipmentInfo { uid = i.Long("seq"), index = i.Int("index"), grade = i.Int("grade") };
		}
		return ai;
	}

	static PopupMessagebox Popup() { return UnityEngine.Object.FindObjectOfType<PopupMessagebox>(); }

	[Fact]
	public void GradePointsGiveTheGiftOnceAndUnknownGroupFails()
	{
		AccountInfo ai = Login();
		foreach (HeroInfo h in ai.Heroes.Values)
			ai.Pictorial.SetAwaken(h);
		PictorialInfo.BookData page = ai.Pictorial.DicBookData[1];
		Assert.Equal(3, page.iAwaken);
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Give_Hero_Grade_Point>(PacketCode.COMM_PROTOCOL_GIVE_HERO_GRADE_POINT, p => p.Send(1, 40)));
		Assert.False(page.bGetGift);
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<Network_Give_Hero_Grade_Point>(PacketCode.COMM_PROTOCOL_GIVE_HERO_GRADE_POINT, p => p.Send(1, 60)));
		Assert.True(page.bGetGift && page.bNeedPopup);
		Assert.Equal(ErrorCode.ERROR_NOT_FOUND_PICTORIAL_HERO_GROUP, TestWorld.Request<Network_Give_Hero_Grade_Point>(PacketCode.COMM_PROTOCOL_GIVE_HERO_GRADE_POINT, p => p.Send(99, 1)));
	}

	[Fact]
	public void EvolutionResultFillsSlotsAndResetsColourAndTranscendText()
	{
		Engine.Reset();
		List<Lab_ResearchHeroCtrl.ResearchHero> list = SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList;
		list.Clear();
		list.Add(new Lab_ResearchHeroCtrl.ResearchHero { hInfo = new HeroInfo(1, 1001) { grade = 5 } });
		list.Add(new Lab_ResearchHeroCtrl.ResearchHero { hInfo = new HeroInfo(2, 1001) { grade = 6 }, iTranscendLevelUP = 2 });
		Popup_ResultResearchHero popup = Popup_ResultResearchHero.instance;
		foreach (string name in new[] { "Slot0", "Slot1" })
			popup.uiHeroInfoList = Append(popup.uiHeroInfoList, ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIHeroInfo"), popup.transform)).GetComponent<UIHeroInfo>());
		popup.LbResultTextList = new[] { new GameObject("R0").AddComponent<UILabel>(), new GameObject("R1").AddComponent<UILabel>() };
		popup.LbTranscendLevelUPText = new[] { new GameObject("T0").AddComponent<UILabel>(), new GameObject("T1").AddComponent<UILabel>() };
		popup.OpenPopup(5);
		Engine.RunFor(1.2f);
		Assert.Equal("Evolution failed.", popup.LbResultTextList[0].text);
		Assert.Equal("Evolution succeeded.", popup.LbResultTextList[1].text);
		Assert.Equal("Transcend +2", popup.LbTranscendLevelUPText[1].text);
		Assert.Equal("Lv.0", popup.uiHeroInfoList[1].LbLevel.text);
		popup.OnClickConfirm();
		Assert.False(popup.gameObject.activeSelf);

		popup.OpenPopup(6);
		Engine.RunFor(1.2f);
		Assert.Equal("Evolution succeeded.", popup.LbResultTextList[0].text);
		Assert.Equal(Color.white, (Color)popup.LbResultTextList[0].color);
		Assert.Equal("Evolution failed.", popup.LbResultTextList[1].text);
		Assert.Equal(string.Empty, popup.LbTranscendLevelUPText[1].text);
		Assert.Equal(4, Singleton<SoundManager>.instance.listPlayed.FindAll(p => p.Value == SoundKeys.sound_combat_result_fastsound).Count);
	}

	static T[] Append<T>(T[] arr, T item) { List<T> l = new List<T>(arr); l.Add(item); return l.ToArray(); }

	[Fact]
	public void StatRowShowsValuePerSecondPercentAndBonus()
	{
		Engine.Reset();
		UIHeroInfoStatLabel row = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UIHeroInfoStatLabel"))).GetComponent<UIHeroInfoStatLabel>();
		HeroInfo h = new HeroInfo(1, 1001) { level = 10, grade = 2 };
		Dictionary<eITEMOPTION, float> opts = new Dictionary<eITEMOPTION, float> { { eITEMOPTION.ATK, 12.34f }, { eITEMOPTION.ATK_PER, 0.1f }, { eITEMOPTION.CRITICAL, 0.025f } };
		row.SetData(UnitStat.EUnitStat.ATK, h, opts);
		Assert.Equal("Attack", row.LbKeyName.text);
		Assert.Equal("209", row.LbValue.text);
		Assert.Equal("(+33.2)", row.LbValueSum.text);
		row.SetData(UnitStat.EUnitStat.ATK_SPEED, h, opts, true);
		Assert.Equal("Attacks per second", row.LbKeyName.text);
		Assert.Equal("0.92", row.LbValue.text);
		Assert.Equal(string.Empty, row.LbValueSum.text);
		row.SetData(UnitStat.EUnitStat.CRITICAL, h, opts);
		Assert.Equal("5.5%", row.LbValue.text);
		Assert.Equal("(2.5%)", row.LbValueSum.text);
		row.SetData(UnitStat.EUnitStat.ATK, 1001, 1, 1);
		Assert.Equal("100", row.LbValue.text);
		Assert.Equal(string.Empty, row.LbValueSum.text);
	}

	[Fact]
	public void NpcSkillLevelsFollowGradeForHeroAndLeaderSkills()
	{
		Engine.Reset();
		NPCInfo npc = new NPCInfo(1, 1001) { grade = 4, allSkillLevel = 7 };
		Assert.Equal(new[] { 4, 4, 4, 7 }, new[] { npc.GetSkillLevel(11), npc.GetSkillLevel(12), npc.GetSkillLevel(20), npc.GetSkillLevel(30) });
		Assert.Equal(1, new NPCInfo(2, 9999).GetSkillLevel(11));
	}

	[Fact]
	public void FriendHeroesSortBySlot()
	{
		List<FriendHeroInfo> list = new List<FriendHeroInfo> { new FriendHeroInfo { slotNum = 3 }, new FriendHeroInfo { slotNum = 1 }, new FriendHeroInfo { slotNum = 2 } };
		list.Sort(FriendHeroInfo.CompareSlot);
		Assert.Equal(new[] { 1, 2, 3 }, list.ConvertAll(f => f.slotNum));
	}
}
