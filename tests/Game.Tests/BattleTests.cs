/*
 * Runs whole arena battles inside the shared test world. Each arena test builds both parties in
 * the account singleton and loads the arena map through the loading scene. It then steps the
 * engine until a condition holds or a limit passes, and reads the result from the arena
 * controller, the battle UI and other singletons. GameController.gc, PlayerController.pc,
 * Time.timeScale and the account data are global, so every test starts its arena afresh through
 * StartArena instead of relying on an earlier one. The "World" collection keeps these tests from
 * running in parallel with each other. Touch turns a world point into a screen click or pointer
 * move and steps one frame so the controllers see it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("World")]
public class BattleTests
{
	/// <summary>
	/// Map resource index passed to GetResMap for every arena this class starts.
	/// </summary>
	const int ArenaMap = 5000;

	/// <summary>Own party of heroes (creature indices) in slots 0.., the enemy party likewise; then the arena is loaded as the game loads it.</summary>
	static GameController_Arena StartArena(int[] mine, int[] enemy, float fTimeScale = 1f, PartyInfo.Formation eFormation = PartyInfo.Formation.Front)
	{
		TestWorld.Login(true);
		// Waits for the login's own scene load to finish, so the party edits below are not
		// overwritten by it.
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<LoadingController>() == null));
		AccountInfo ai = Singleton<AccountInfo>.instance;
		PartyInfo party = ai.PartyManager.party;
		// Own heroes get uids 100, 101, ... in slot order, and unused slots hold 0; with three
		// heroes the slots read 100, 101, 102, 0, ..., which is the sequence ResultHeroSeqs is
		// later compared with.
		for (int i = 0; i < party.GetSlotCount(); ++i)
			party.SlotUID[i] = i < mine.Length ? 100 + i : 0;
		for (int i = 0; i < mine.Length; ++i)
			ai.Heroes[100 + i] = new HeroInfo { uid = 100 + i, heroIndex = mine[i], level = 1 };
		// Enemies use uids from 200 upward, and HeroSeq entries past the given enemies are set to
		// 0.
		for (int i = 0; i < ai.EnemyParty.iMaxPartyCount; ++i)
		{
			ai.EnemyParty.HeroSeq[i] = i < enemy.Length ? 200 + i : 0;
			if (i < enemy.Length)
				ai.EnemyParty.Heroes[200 + i] = new HeroInfo { uid = 200 + i, heroIndex = enemy[i], level = 1 };
		}
		// The enemy leader is always uid 200, the first enemy entry.
		ai.EnemyParty.lLeaderHeroSeq = 200;
		party.eFormation = eFormation;
		// Map info must be set before SetLoadSceneInfo, which reads SceneController.MapInfo; the
		// loading scene then brings up the arena.
		SceneController.SetMapInfo(Singleton<ResourceManager>.instance.GetResMap(ArenaMap), eBattleMode.ARENA);
		LoadingController.SetLoadSceneInfo(SceneController.MapInfo);
		SceneManager.LoadScene(LoadingController.LoadingScene);
		Assert.True(TestWorld.RunUntil(() => GameController.gc is GameController_Arena));
		// The time scale is applied after loading and stays global, so each StartArena call sets
		// it again.
		Time.timeScale = fTimeScale;
		return (GameController_Arena)GameController.gc;
	}

	/// <summary>
	/// Yields the UI only once its result window is active, so waiting on Result() != null waits
	/// for the window to open, not merely for the UI object to exist.
	/// </summary>
	static UIBattleMain_Arena Result()
	{
		UIBattleMain_Arena ui = Object.FindObjectOfType<UIBattleMain_Arena>();
		return ui != null && ui.ResultWindow.activeSelf ? ui : null;
	}

	[Fact]
	public void ArenaBattle_RunsToItsResultWindow()
	{
		GameController_Arena gc = StartArena(new int[] { 1001, 1001, 1002 }, new int[] { 2101, 2101 });
		Singleton<AccountInfo>.instance.BattleGain.listArenaItem.Add(7001);
		Assert.Equal(3, gc.MyUnit.Count);
		Assert.Equal(2, gc.EnemyHeros.Count);
		// The VS screen must appear within the limit of 5, and its right label shows the first
		// enemy's model name.
		Assert.True(Engine.RunUntil(() => UIArenaVS.instance.gameObject.activeSelf, 5));
		Assert.Equal(gc.EnemyHeros[0].model.name, UIArenaVS.instance.lbRight.text);
		// the arena buffs: mana and damage on both sides, defence on the enemies
		Assert.Equal(2, gc.MyUnit[2].Buffer.Count);
		Assert.Equal(3, gc.EnemyHeros[1].Buffer.Count);

		Assert.True(Engine.RunUntil(() => Result() != null, 120));
		UIBattleMain_Arena ui = Result();
		Assert.Equal(AreaClearType.Clear, gc.areaClearType);
		Assert.Equal(Localization.Get("Arena_Victory"), ui.lbResult.text);
		// Kills are summed over all own units; with two enemies dead the total is 2, and the
		// result label must show the same number.
		int iKills = 0;
		foreach (Unit ut in gc.MyUnit)
			iKills += ut.iKillCount;
		Assert.Equal(2, iKills);
		Assert.Equal("2", ui.lbTotalKill.text);
		Assert.EndsWith("Kill", MultiKillMessage.instance.lbMessage.text);
		Assert.Equal(new long[] { 100, 101, 102 }, ui.ResultHeroSeqs);
		Assert.True(gc.EnemyHeros.TrueForAll(u => u.isDied));
		// the kill reward went to the first enemy that died, and the gains were cleared
		Assert.Equal(new List<int> { 7001 }, gc.LastDiedEnemy == gc.EnemyHeros[0] ? gc.EnemyHeros[1].heroInfo.listDeadDropItem : gc.EnemyHeros[0].heroInfo.listDeadDropItem);
		Assert.Empty(Singleton<AccountInfo>.instance.BattleGain.listArenaItem);

		// SendMessage calls OnClick on the button object's components as a click would, and the
		// result screen must then return to the lobby scene.
		ui.btnResultOk.SendMessage("OnClick");
		Assert.True(TestWorld.RunUntil(() => SceneManager.GetActiveScene().name == LoadingController.MainLobbyScene));
	}

	[Fact]
	public void ArenaBattle_FailsWhenTheTimeRunsOut()
	{
		// heroes 1003 do no damage: nobody dies
		GameController_Arena gc = StartArena(new int[] { 1003 }, new int[] { 1003 }, 10f);
		// A time scale of 10 lets the 300 seconds of battle time pass within the limit of 400.
		Assert.True(Engine.RunUntil(() => Result() != null, 400));
		Assert.Equal(AreaClearType.Fail, gc.areaClearType);
		// The battle must end at 300 seconds of battle time, allowing less than one second of
		// overshoot.
		Assert.True(gc.TotalRealBattleTime >= 300f && gc.TotalRealBattleTime < 301f);
		Assert.Equal(Localization.Get("Arena_Defeat"), Result().lbResult.text);
	}

	[Fact]
	public void ArenaBattle_LosesWhenTheOwnSideIsDead()
	{
		GameController_Arena gc = StartArena(new int[] { 1003 }, new int[] { 1001, 1001 });
		Assert.True(Engine.RunUntil(() => Result() != null, 120));
		Assert.Equal(AreaClearType.Fail, gc.areaClearType);
		Assert.Equal("0", Result().lbDied.text);
	}

	[Fact]
	public void Arena_ManaRegenAndDamageAmplificationGrowWithTime()
	{
		GameController_Arena gc = StartArena(new int[] { 1003 }, new int[] { 1003 });
		ArenaInfo arena = Singleton<AccountInfo>.instance.Arena;
		// Arena settings are changed after the start, so the controller must read them live rather
		// than at load.
		arena.fManaRegenPer = 1.5f;
		arena.iDmgAmplificationSecond = 30;
		arena.fDmgAmplificationPer = 0.1f;
		// Before the battle begins, mana regeneration is 0 and the damage factor is 1.
		Assert.Equal(0f, gc.GetManaRegenRate());
		Assert.Equal(1f, gc.GetDamageAmplification());
		Assert.True(Engine.RunUntil(() => gc.battleState == GameController.BattleState.BattleBegin, 20));
		Assert.Equal(1.5f, gc.GetManaRegenRate());
		Engine.RunFor(61f);
		// 61 seconds at a 30-second step gives two steps, so the factor is 1 + 2 × 0.1 = 1.2,
		// compared to three decimals.
		Assert.Equal(1.2f, gc.GetDamageAmplification(), 3);
		Assert.True(gc.MyUnit[0].GetMana() > 0f);
		// With the step length set to 0, the factor falls back to 1.
		arena.iDmgAmplificationSecond = 0;
		Assert.Equal(1f, gc.GetDamageAmplification());
	}

	[Fact]
	public void Arena_SpawnsEachSlotAtItsFormationPoint()
	{
		GameController_Arena gc = StartArena(new int[] { 1003, 1003 }, new int[] { 1003 }, 1f, PartyInfo.Formation.Back);
		Assert.Equal(1, gc.MaxArea);
		Assert.True(gc.ListSpawnPoints.Count > 0 && gc.ListSpawnPoints.TrueForAll(sp => !sp.gameObject.activeSelf));
		// The two slot lookups must give spawn indices 11 and 105, and own unit 1 and the enemy
		// must stand exactly on those points.
		Assert.Equal(11, gc.FindSpawnPointAreaBySlot(0, 0, 1).Index);
		Assert.Equal(105, gc.FindSpawnPointAreaBySlot(1, 0, 0).Index);
		Assert.Equal(gc.GetSpawnPoint(11).transform.position, gc.MyUnit[1].tr.position);
		Assert.Equal(gc.GetSpawnPoint(105).transform.position, gc.EnemyHeros[0].tr.position);
	}

	[Fact]
	public void Arena_UltimateTurnsTheCameraAndPauseShowsTheLockButton()
	{
		GameController_Arena gc = StartArena(new int[] { 1002 }, new int[] { 1003 });
		// PARTY_ALL lets own hero 1002 reach its ultimate with no input, and the camera then
		// follows it.
		PlayerController.pc.AutoSkillFlag = PlayerController.eAutoSkill.PARTY_ALL;
		Assert.True(Engine.RunUntil(() => gc.cameraMover.UltimateUnit != null, 60));
		Assert.Equal(gc.MyUnit[0], gc.cameraMover.UltimateUnit);
		UIBattleMain_Arena ui = Object.FindObjectOfType<UIBattleMain_Arena>();
		// The button is hidden first, so the next assertion shows that opening the pause window
		// turned it on.
		ui.btnLockScreen.SetActive(false);
		gc.Callback_PauseWindow(true);
		Assert.True(ui.btnLockScreen.activeSelf);
	}

	[Fact]
	public void Arena_EnemyUsesItsUltimate()
	{
		GameController_Arena gc = StartArena(new int[] { 1003 }, new int[] { 1002 });
		// No auto skill flag is set here, so the enemy's ultimate must fire on its own and the
		// camera must follow that same instance.
		Assert.True(Engine.RunUntil(() => gc.cameraMover.UltimateUnit != null, 60));
		Assert.Same(gc.EnemyHeros[0], gc.cameraMover.UltimateUnit);
	}

	/// <summary>
	/// Either clicks with button 0 or only moves the pointer (a drag or release), then steps one
	/// frame so the player controller handles the input.
	/// </summary>
	static void Touch(Vector3 world, bool bMoveOnly = false)
	{
		Vector3 v = Camera.main.WorldToScreenPoint(world);
		if (bMoveOnly)
			Input.SetMouse(v);
		else
			Input.ClickMouse(0, v);
		Engine.Step();
	}

	[Fact]
	public void Touch_SelectsDragsTapsAndPans()
	{
		// heroes 1004 reach everyone from where they stand: nobody walks
		GameController_Arena gc = StartArena(new int[] { 1004, 1004 }, new int[] { 1004, 1004 });
		// One step after the battle begins, the first own unit must already be selected.
		Assert.True(Engine.RunUntil(() => gc.BattleBeginStartTime > 0, 20));
		Engine.Step();
		Assert.Equal(gc.MyUnit[0], PlayerController.SelectedUnit);

		// press on unit 1, drag onto enemy 1, release: unit 1 hunts it
		Unit mine = gc.MyUnit[1], enemy = gc.EnemyHeros[1];
		Touch(mine.GetCenterPosition());
		Assert.Equal(mine, PlayerController.SelectedUnit);
		// Moving the pointer onto the enemy and stepping finishes the drag begun by the press on
		// unit 1.
		Input.SetMouse(Camera.main.WorldToScreenPoint(enemy.GetCenterPosition()));
		Engine.Step();
		Assert.Equal(enemy, mine.aiController.Target);
		Assert.Equal(AIController.State.Attack, mine.GetAIState());

		// tap the other enemy: the selected unit attacks it
		Touch(gc.EnemyHeros[0].GetCenterPosition());
		Assert.Equal(gc.EnemyHeros[0], mine.aiController.Target);

		// press on the unit, release on the ground: it walks there
		Touch(mine.GetCenterPosition());
		// The target lies 5 units along z from the unit; moving the pointer there after the press
		// acts as the release on the ground.
		Vector3 ground = mine.tr.position + new Vector3(0f, 0f, 5f);
		Touch(ground, true);
		Assert.Equal(AIController.State.Move, mine.GetAIState());
		// The unit must leave the Move state within 5 and stop within 0.5 of the chosen point.
		Assert.True(Engine.RunUntil(() => mine.GetAIState() != AIController.State.Move, 5));
		Assert.True((mine.tr.position - ground).magnitude < 0.5f);

		// two fingers: pan, then pinch
		Vector3 vCam = Camera.main.transform.position;
		// Both fingers move by the same delta of (10, 0), which must move the camera along x.
		Input.SetTouches(new UnityEngine.Touch { phase = TouchPhase.Moved, position = new Vector2(100, 100), deltaPosition = new Vector2(10, 0), deltaTime = 0.03f },
			new UnityEngine.Touch { phase = TouchPhase.Moved, position = new Vector2(300, 100), deltaPosition = new Vector2(10, 0), deltaTime = 0.03f });
		Engine.Step();
		Assert.NotEqual(vCam.x, Camera.main.transform.position.x);
		float fSize = Camera.main.orthographicSize;
		// Opposite deltas spread the fingers from 200 apart to 220 apart, which must change the
		// orthographic size.
		Input.SetTouches(new UnityEngine.Touch { phase = TouchPhase.Moved, position = new Vector2(90, 100), deltaPosition = new Vector2(-10, 0), deltaTime = 0.03f },
			new UnityEngine.Touch { phase = TouchPhase.Moved, position = new Vector2(310, 100), deltaPosition = new Vector2(10, 0), deltaTime = 0.03f });
		Engine.Step();
		Assert.NotEqual(fSize, Camera.main.orthographicSize);
		// Passing no touches clears them, so later mouse input is not read as a gesture.
		Input.SetTouches();

		// locked screen, then auto play: touches are ignored
		LockScreenManager.instance.SetLockScreen(true);
		// The tap lands on unit 0, but the selection must stay on unit 1 while the screen is
		// locked.
		Touch(gc.MyUnit[0].GetCenterPosition());
		Assert.Equal(mine, PlayerController.SelectedUnit);
		LockScreenManager.instance.SetLockScreen(false);
		// In GUILDWAR mode a tap must also leave the selection on unit 1.
		SceneController.Mode = eBattleMode.GUILDWAR;
		Touch(gc.MyUnit[0].GetCenterPosition());
		Assert.Equal(mine, PlayerController.SelectedUnit);
	}

	[Fact]
	public void Settings_AreKeptInPlayerPrefs()
	{
		// Runs without an arena; only PlayerController and its saved preferences are involved.
		TestWorld.Reset();
		PlayerController pc = new GameObject("PC").AddComponent<PlayerController>();
		Assert.False(pc.battleSpeed);
		pc.battleSpeed = true;
		pc.GuildWarAutoSummon = true;
		pc.AutoSkillFlag = PlayerController.eAutoSkill.PARTY_02 | PlayerController.eAutoSkill.PRIORITY_TARGET_LEFT_TOWER;
		// Object.Destroy takes effect at the end of the frame, so the step is needed before a
		// second controller is created to read the stored settings back.
		Object.Destroy(pc.gameObject);
		Engine.Step();
		pc = new GameObject("PC").AddComponent<PlayerController>();
		Assert.True(pc.battleSpeed && pc.GuildWarAutoSummon);
		// With PARTY_02 set, index 1 reports auto skill and index 0 does not.
		Assert.True(pc.IsAutoSkill(1));
		Assert.False(pc.IsAutoSkill(0));
		// Even ALL reports no auto skill for index 10.
		Assert.False(PlayerController.IsAutoSkill(PlayerController.eAutoSkill.ALL, 10));
		Assert.Equal(PlayerController.eAutoSkill.PRIORITY_TARGET_LEFT_TOWER, pc.GetPriority_Constellation());
		pc.AutoSkillFlag = PlayerController.eAutoSkill.NONE;
		// With no priority flag set, the priority falls back to PRIORITY_TARGET_BOSS.
		Assert.Equal(PlayerController.eAutoSkill.PRIORITY_TARGET_BOSS, pc.GetPriority_Constellation());
	}

	[Fact]
	public void PickPoint_HitsTheGround()
	{
		GameController_Arena gc = StartArena(new int[] { 1003 }, new int[] { 1003 });
		// One step lets the camera settle before the world point is projected to the screen.
		Engine.Step();
		Vector3 target = new Vector3(3f, 0f, -4f);
		Input.SetMouse(Camera.main.WorldToScreenPoint(target));
		Vector3 pos;
		Assert.True(PlayerController.pc.GetPickPoint(out pos));
		// Only x and z are compared, each within 0.01, because the pick lands on the ground plane.
		Assert.True(Mathf.Abs(pos.x - target.x) < 0.01f && Mathf.Abs(pos.z - target.z) < 0.01f);
	}

	[Fact]
	public void EffectPool_ReusesPlacesAndCapsEffects()
	{
		GameController_Arena gc = StartArena(new int[] { 1003 }, new int[] { 1003 });
		EffectPool pool = Singleton<EffectPool>.instance;
		Unit ut = gc.MyUnit[0];
		Skill.EPlayEffectPosition pep;

		// Each effect kind reports where it is placed: Fire on a bone at the unit's center,
		// Evasion at the center, Ice at the feet.
		Effect eff = pool.CreateEffect(EffectNumber.eFX.Fire, ut, out pep);
		Assert.Equal(Skill.EPlayEffectPosition.AttachBone, pep);
		Assert.Equal(ut.GetCenterPosition(), eff.cachedTransform.position);
		Assert.NotNull(pool.CreateEffect(EffectNumber.eFX.Evasion, ut, out pep));
		Assert.Equal(Skill.EPlayEffectPosition.Center, pep);
		pool.CreateEffect(EffectNumber.eFX.Ice, ut, out pep);
		Assert.Equal(Skill.EPlayEffectPosition.Feet, pep);
		Effect buff = pool.CreateEffect(EffectNumber.eFX.BuffAttack, ut, out pep);
		// The attack buff floats 1.4 above the top of the unit, that is, feet height plus unit
		// height plus 1.4.
		Assert.Equal(ut.GetFeetPosition().y + ut.GetHeight() + 1.4f, buff.cachedTransform.position.y, 3);
		Effect crowd = pool.CreateCrowdEffect(EffectNumber.eCrowdFX.Ice, ut, ut.thisGameObject);
		Assert.Equal(ut.GetFeetPosition(), crowd.cachedTransform.position);

		// in use until its time is up, then handed out again
		Assert.True(eff.HasOwner());
		// While the Fire effect still has an owner, the pool hands out a different instance.
		Assert.NotSame(eff, pool.GetEffect((int)EffectNumber.eFX.Fire, ut.thisGameObject));
		// While paused, the lifetime does not run down; after resuming and the same wait, the
		// effect is freed and handed out again.
		pool.Pause();
		Engine.RunFor(Effect.DefaultLifeTime + 0.5f);
		Assert.True(eff.HasOwner());
		pool.Resume();
		Engine.RunFor(Effect.DefaultLifeTime + 0.5f);
		Assert.False(eff.HasOwner());
		Assert.Same(eff, pool.GetEffect((int)EffectNumber.eFX.Fire, ut.thisGameObject));
		// Index 0 yields no effect.
		Assert.Null(pool.GetEffect(0));

		pool.ForcePrecache(EffectPool.EffectPoolIndex.BuffMarkCupArena, 5);
		pool.ForcePrecache(EffectPool.EffectPoolIndex.BuffMarkCupArena, 5);
		// Two requests for 5 leave 8 precached, not 10.
		Assert.Equal(8, pool.GetPrecachedNum(EffectPool.EffectPoolIndex.BuffMarkCupArena));

		// a character effect set is only kept for an index asked for before, and handed to its new owner
		CharacterEffect[][] set = { new CharacterEffect[] { new GameObject("ce").AddComponent<CharacterEffect>() } };
		pool.AddCharacterEffect(1, set);
		// The first add is dropped, but this lookup returns null and marks index 1 as requested,
		// so the second add is kept.
		Assert.Null(pool.GetCharacterEffect(1, ut));
		pool.AddCharacterEffect(1, set);
		Assert.Same(set, pool.GetCharacterEffect(1, ut));
		Assert.Equal(ut, set[0][0].owner);
		// Clear also resets the precache count to 0.
		pool.Clear();
		Assert.Equal(0, pool.GetPrecachedNum(EffectPool.EffectPoolIndex.BuffMarkCupArena));
	}
}
