/*
 * Runs battles of the big-boss, constellation and tutorial modes end to end through the real scene
 * flow, in the world that TestWorld builds. EnterLobby logs in to the lobby and fills the party
 * slots and the hero table with seqs counted from 100. StartBattle and StartTutorial then load a
 * battle the way the game does and wait until a controller of the wanted type has its battle UI. A
 * battle must be started after EnterLobby, because it reads the party that EnterLobby leaves. Each
 * test ends by checking that the engine recorded no exception.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("World")]
public class ModesTests
{
	/// <summary>In the lobby with heroes (creature indices) in party slots 0.. (seqs 100..).</summary>
	static PartyInfo EnterLobby(params int[] heroes)
	{
		TutorialManager.isTutorial = false;
		TestWorld.Login(true);
		// Login(true) waits only for the lobby scene to become active. This line also waits until
		// no LoadingController is left, so the party is edited after loading has finished.
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<LoadingController>() == null));
		AccountInfo ai = Singleton<AccountInfo>.instance;
		PartyInfo party = ai.PartyManager.party;
		// Every slot is written: slot i gets seq 100+i while i is below the hero count, and 0
		// after that. For example, EnterLobby(1501, 1502) on a five-slot party gives 100, 101, 0,
		// 0, 0.
		for (int i = 0; i < party.GetSlotCount(); ++i)
			party.SlotUID[i] = i < heroes.Length ? 100 + i : 0;
		for (int i = 0; i < heroes.Length; ++i)
			ai.Heroes[100 + i] = new HeroInfo { uid = 100 + i, heroIndex = heroes[i], level = 1 };
		return party;
	}

	/// <summary>The map's battle loaded as the lobby loads it: map and mode, then Loading, then its scene.</summary>
	static T StartBattle<T>(int map, eBattleMode mode) where T : GameController
	{
		// The steps run in the lobby's order: map and mode first, then the loading info read back
		// from SceneController.MapInfo, then the Loading scene, which brings in the battle. If T
		// is the wrong controller type, the wait runs out after 30 s and the assertion fails.
		SceneController.SetMapInfo(Singleton<ResourceManager>.instance.GetResMap(map), mode);
		LoadingController.SetLoadSceneInfo(SceneController.MapInfo);
		SceneManager.LoadScene(LoadingController.LoadingScene);
		Assert.True(TestWorld.RunUntil(() => GameController.gc is T && GameController.gc.BattleUI != null));
		return (T)GameController.gc;
	}

	static bool InLobby()
	{
		// The lobby check gives up after 20 real seconds instead of the default 30.
		return TestWorld.RunUntil(() => SceneManager.GetActiveScene().name == LoadingController.MainLobbyScene, 20);
	}

	[Fact]
	public void BigBoss_FriendsHelpAsFakeUnitsAndTheResultLeavesThemOut()
	{
		PartyInfo party = EnterLobby(1501, 1502);
		// The friend's hero sits in slot 2 with seq 300, which has no entry in the hero table.
		party.PartyFriend.Add(new FriendHeroInfo { slotNum = 2, hInfo = new HeroInfo { uid = 300, heroIndex = 1503, level = 1 } });
		GameController_BigBoss gc = StartBattle<GameController_BigBoss>(1801, eBattleMode.BIGBOSS);
		// The battle has three units: two own heroes plus the friend's hero, which is built as a
		// Unit_FakeMine that has already spawned and starts at half its mana.
		Assert.Equal(3, gc.MyUnit.Count);
		Unit fake = gc.MyUnit[2];
		Assert.True(fake is Unit_FakeMine && fake.isFakeMine && fake.isSpawn);
		Assert.Equal(fake.GetMaxMana() * 0.5f, fake.GetMana());
		// Once the battle has taken the friend from the party, PartyFriend is left empty.
		Assert.Empty(party.PartyFriend);

		// the lent hero heals the most hurt hero when its mana is full
		Assert.True(Engine.RunUntil(() => gc.battleState == GameController.BattleState.BattleBegin, 30));
		// Dropping slot 1 to 1 HP makes it the most hurt hero. After two steps its HP has risen
		// and the fake's full mana has been spent, which shows the heal fired.
		gc.MyUnit[1].SetHP(1);
		fake.SetMana(fake.GetMaxMana());
		Engine.Step(2);
		Assert.True(gc.MyUnit[1].GetHP() > 1);
		Assert.True(fake.GetMana() < fake.GetMaxMana());

		UIBattleMain ui = gc.BattleUI;
		Assert.True(Engine.RunUntil(() => ui.ResultWindow.activeSelf, 120));
		Assert.Equal(AreaClearType.Clear, gc.areaClearType);
		// The result lists only seqs 100 and 101, so the lent hero's 300 is left out. The died
		// label still counts every dead unit in MyUnit.
		Assert.Equal(new long[] { 100, 101 }, ui.ResultHeroSeqs);
		Assert.Equal("0/0", ui.lbResultArea.text);
		Assert.Equal(gc.MyUnit.FindAll(u => u.isDied).Count.ToString(), ui.lbResultDied.text);
		NGUITools.Click(ui.btnResultOk.gameObject);
		Assert.True(InLobby());
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void Constellation_HeroesGoFirstForTheChosenTowerAndTheBossEndsTheStage()
	{
		EnterLobby(1501, 1502, 1503);
		GameController_Constellation gc = StartBattle<GameController_Constellation>(3001, eBattleMode.CONSTELLATION);
		// The flags turn on priority targeting and make the left tower the priority target.
		PlayerController.pc.AutoSkillFlag = PlayerController.eAutoSkill.PRIORITY_TARGET_ON | PlayerController.eAutoSkill.PRIORITY_TARGET_LEFT_TOWER;
		Assert.NotNull(GameObject.Find("FX_AwakenDG_FxSet_Aries(Clone)"));
		Assert.True(Singleton<EffectPool>.instance.GetPrecachedNum(EffectPool.EffectPoolIndex.HitEffect_Regeneration) >= 2);
		Assert.True(Singleton<EffectPool>.instance.GetPrecachedNum(EffectPool.EffectPoolIndex.HitEffect_Range) >= 1);
		// towerA is the unit whose creature type is TowerA. In the last area, every living hero
		// should have it as its AI target.
		Unit towerA = gc.ListUnit.Find(u => u.res_Creature.Type == ResCreature.eType.TowerA);

		Assert.True(Engine.RunUntil(() => gc.CurrentArea == gc.MaxArea && gc.battleState == GameController.BattleState.BattleBegin, 60));
		// Three steps give the heroes time to pick their targets once the last area's battle has
		// begun.
		Engine.Step(3);
		List<Unit> heroes = gc.MyUnit.FindAll(u => !u.isDied);
		Assert.NotEmpty(heroes);
		Assert.All(heroes, u => Assert.Same(towerA, u.aiController.Target));
		// each hero's pick is used once: later searches are the nearest enemy's (the boss, in front of slot 2)
		Assert.Same(gc.unitBoss, gc.FindBestTarget(gc.MyUnit[2]));

		Unit boss = gc.unitBoss;
		Assert.Equal(ResCreature.eType.Boss, boss.res_Creature.Type);
		// Killing only the boss clears the stage. After five steps every non-player unit in the
		// last area is dead, the area counts as cleared, and the game returns to the lobby.
		boss.Died();
		Engine.Step(5);
		Assert.True(gc.ListUnit.FindAll(u => u.GetTeamIndex() != 0 && u.area == gc.MaxArea).TrueForAll(u => u.isDied));
		Assert.Equal(AreaClearType.Clear, gc.areaClearType);
		Assert.Same(boss, gc.LastDiedEnemy);
		Assert.True(InLobby());
		Assert.Empty(Engine.exceptions);
	}

	/// <summary>The tutorial battle as the game jumps to it; its NPC script is the TutorialManager.</summary>
	static GameController_Tutorial StartTutorial(int iSlots = 5)
	{
		// SlotUID is replaced with iSlots zeros, so every slot is empty and the slot count is
		// iSlots. The tutorial builds its own party from that count.
		EnterLobby(1001).SlotUID = new long[iSlots];
		TutorialManager.isTutorial = true;
		LoadingController.DirectlyMoveToTutorial();
		Assert.True(TestWorld.RunUntil(() => GameController.gc is GameController_Tutorial && GameController.gc.BattleUI != null));
		return (GameController_Tutorial)GameController.gc;
	}

	[Fact]
	public void Tutorial_RunsItsScriptToTheLobby()
	{
		GameController_Tutorial gc = StartTutorial();
		TutorialManager tm = Singleton<TutorialManager>.instance;
		float fStart = Time.time;
		// the lent heroes but the one without a slot, rebuilt as the story party
		Assert.Equal(3, gc.MyUnit.Count);
		// None of the units has spawned at the start. Slot 1 holds the seq checked next, not the 0
		// that StartTutorial left there.
		Assert.True(gc.MyUnit.TrueForAll(u => u is Unit_Tutorial && !u.isSpawn));
		Assert.Equal(9000002, Singleton<AccountInfo>.instance.PartyManager.party.GetPartySlotUID(1));
		// The tutorial starts in area 2 of 3, with one skill button per unit and the round display
		// hidden.
		Assert.Equal(2, gc.CurrentArea);
		Assert.Equal(3, gc.MaxArea);
		UIBattleMain ui = gc.BattleUI;
		Assert.Equal(3, ui.Skills.Length);
		Assert.False(ui.BattleRound.gameObject.activeSelf);

		// Hero 0 spawns between 2.9 s and 3.2 s of game time after the start, and hero 1 between
		// 3.2 s and 3.5 s.
		Assert.True(Engine.RunUntil(() => gc.MyUnit[0].isSpawn, 5));
		Assert.InRange(Time.time - fStart, 2.9f, 3.2f);
		Assert.True(Engine.RunUntil(() => gc.MyUnit[1].isSpawn, 1));
		Assert.InRange(Time.time - fStart, 3.2f, 3.5f);
		Assert.True(tm.bStarted);

		// area 2: the first prompt, the enemies held at 20 % until it is done
		TutorialObject_UseSKill prompt0 = ui.Skills[0].GetComponent<TutorialObject_UseSKill>();
		Assert.True(Engine.RunUntil(() => prompt0.bShow, 20));
		Assert.Equal(gc.MyUnit[0].GetMaxMana(), gc.MyUnit[0].GetMana());
		// During 15 s of play, every area 2 enemy stays alive and keeps at least 20 % of its HP,
		// so the battle stays in BattleBegin. The 0.01 covers float rounding.
		Engine.RunFor(15f);
		List<Unit> area2 = gc.ListUnit.FindAll(u => u.GetTeamIndex() != 0 && u.area == 2);
		Assert.True(area2.TrueForAll(u => !u.isDied && u.GetHP() >= u.GetMaxHP() * 0.2 - 0.01));
		Assert.Equal(GameController.BattleState.BattleBegin, gc.battleState);
		// Clicking the prompted skill button completes the prompt, and within one second the
		// enemies are no longer invincible.
		NGUITools.Click(ui.Skills[0].gameObject);
		Assert.True(prompt0.bComplete);
		Assert.True(Engine.RunUntil(() => !gc.IsEnemyInvincible, 1));

		// area 3: the boss's entrance, then its ultimate once after 10 s, the heroes down to half HP, the second prompt
		Assert.True(Engine.RunUntil(() => gc.CurrentArea == 3 && gc.cinematicEventController.unitPlaying != null, 60));
		Unit boss = gc.unitBoss;
		Assert.True(boss.isSpawn);
		Assert.True(Engine.RunUntil(() => gc.battleState == GameController.BattleState.BattleBegin, 10));
		Assert.True(ui.BossHUD.activeSelf);
		float fBegin = gc.BattleBeginStartTime;
		// UltimateSkill turning null marks the boss's ultimate as used. That happens at least 10 s
		// after the battle began, and the second prompt appears with every hero at half HP or
		// less.
		Assert.True(Engine.RunUntil(() => boss.UltimateSkill == null, 20));
		Assert.True(Time.time - fBegin >= 10f);
		TutorialObject_UseSKill prompt1 = ui.Skills[1].GetComponent<TutorialObject_UseSKill>();
		Assert.True(Engine.RunUntil(() => prompt1.bShow, 10));
		Assert.True(gc.MyUnit.TrueForAll(u => u.GetHP() <= u.GetMaxHP() * 0.5 + 0.01));
		NGUITools.Click(ui.Skills[1].gameObject);
		Assert.True(prompt1.bComplete);

		// Between here and the lobby, the NPC message index moves forward by exactly one.
		int iNpc = tm.iNpcMessage;
		Assert.True(Engine.RunUntil(() => gc.battleState == GameController.BattleState.BattleExit, 60));
		Assert.Equal(3, gc.clearArea);
		Assert.True(InLobby());
		Assert.Equal(iNpc + 1, tm.iNpcMessage);
		TutorialManager.isTutorial = false;
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void Tutorial_CannotBeLostAndAPartyOfOneHasNoPrompt()
	{
		// one slot: one skill button, so no prompts; the enemies are let go at once
		GameController_Tutorial gc = StartTutorial(1);
		Assert.Single(gc.MyUnit);
		Assert.Single(gc.BattleUI.Skills);
		Assert.Null(gc.BattleUI.Skills[0].GetComponent<TutorialObject_UseSKill>());
		Assert.True(Engine.RunUntil(() => !gc.IsEnemyInvincible, 20));
		Assert.True(gc.BattleBeginStartTime > 0f);
		// This is called only to run the ultimate path for a party of one. Any exception it throws
		// would show up in Engine.exceptions at the end.
		gc.ActionSkillCallback(gc.MyUnit[0], Skill.ESkillType.Ultimate, gc.MyUnit[0].UltimateSkill);

		gc.ForceSelectUnit(0);
		Assert.Same(gc.MyUnit[0], PlayerController.SelectedUnit);
		// Slot 3 does not exist in a one-unit party. The call must leave no exception behind.
		gc.ForceSelectUnit(3);
		int iNpc = Singleton<TutorialManager>.instance.iNpcMessage;
		// FilledMana fills hero 0's mana to its maximum and moves the NPC message forward by one.
		// Mana regeneration stays at 0.
		gc.FilledMana(0);
		Assert.Equal(gc.MyUnit[0].GetMaxMana(), gc.MyUnit[0].GetMana());
		Assert.Equal(iNpc + 1, Singleton<TutorialManager>.instance.iNpcMessage);
		Assert.Equal(0f, gc.GetManaRegenRate());

		// Three seconds after its only hero dies, the battle is neither cleared nor over, and
		// enemies still exist, so the tutorial cannot be lost.
		gc.MyUnit[0].Died();
		Engine.RunFor(3f);
		Assert.Equal(AreaClearType.None, gc.areaClearType);
		Assert.Equal(GameController.BattleState.BattleBegin, gc.battleState);
		Assert.True(gc.IsExistEnemy(gc.MyUnit[0]));
		TutorialManager.isTutorial = false;
		Assert.Empty(Engine.exceptions);
	}
}
