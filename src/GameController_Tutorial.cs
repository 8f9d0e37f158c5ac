/*
 * Runs a scripted tutorial battle on top of the regular battle controller. It starts in a fixed
 * area, spawns the tutorial heroes one by one, and keeps enemies unbeatable while
 * IsEnemyInvincible is set. It turns off automatic skills and passive mana regen, so mana only
 * comes from FilledMana and skills only fire when triggered by hand. Control passes through the
 * BattleWaiting, BattleReady, BattleBegin and BattleEnd coroutines by setting battleState.
 * TutorialManager is called at set points, such as boss cinematic done, boss ultimate over and
 * lobby return, so it can move the tutorial script forward.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class GameController_Tutorial : GameController
{
	/// <summary>
	/// Area the tutorial opens in. It is used for the camera, hero spawn data and the delayed hero
	/// spawn in BattleWaiting.
	/// </summary>
	private const int TutorialStartArea = 2;
	public float InvincibleHpRate = 0.2f;
	/// <summary>
	/// While true, CheckAliveUnits never reports Clear, IsExistEnemy reports an enemy even when
	/// none is alive, and RevieTick also revives dead enemies.
	/// </summary>
	public bool IsEnemyInvincible = true;
	/// <summary>
	/// Filled by DiedUnitCallback and emptied by RevieTick after each revive pass.
	/// </summary>
	private List<Unit> DiedUnitList = new List<Unit>();
	/// <summary>
	/// One tutorial prompt per skill button, indexed by MyUnit position. Filled in InitBattleUI
	/// only when at least two skill buttons exist.
	/// </summary>
	private TutorialObject_UseSKill[] TouchSkillObjs = new TutorialObject_UseSKill[2];

	protected override void Init()
	{
		// The party type must be switched before base.Init reads the party.
		Singleton<AccountInfo>.instance.PartyManager.ChangePartyType(eBattleMode.STORY); 

		base.Init();

		for (int iUnitCount = 0; iUnitCount < ListUnit.Count; iUnitCount++)
		{
			for (int iSkillCount = 0; iSkillCount < ListUnit[iUnitCount].Skills.Count; iSkillCount++)
			{
				// Auto AI and auto skill are turned off on every skill, so skills only fire when
				// the player uses them.
				ListUnit[iUnitCount].Skills[iSkillCount].SetAutoAI(false);
				ListUnit[iUnitCount].Skills[iSkillCount].SetAutoSkill(false);
			}
		}
	}

	protected override void Start()
	{
		UnitDiedCallbacks += new UnitDelegate(DiedUnitCallback);

		// CurrentArea is set before base.Start so that setup code reading it sees the tutorial
		// area.
		CurrentArea = TutorialStartArea;
		cameraMover = FindObjectOfType<CameraMover>();
		cameraMover.InitCamera();
		cameraMover.ForceCameraIndex(CurrentArea);

		base.Start();	
	}

	protected override void SetupMyUnits()
	{
		// Counts every hero visited, including skipped ones, so each hero gets its own dummy slot
		// query.
		int iSkipCount = 0;
		foreach(KeyValuePair<long, HeroInfo> Hero in Singleton<TutorialManager>.instance.TutorialHeros)
		{
			int iSlotNum = Singleton<TutorialManager>.instance.GetDummyHeroSlot(iSkipCount++);
			if (iSlotNum < 0)
				continue;

			GameObject newUnit = (GameObject)GameObject.Instantiate(UnitPrefab);
			newUnit.name = string.Format(MyUnitNameFormat, iSlotNum);

			Unit ut = newUnit.AddComponent<Unit_Tutorial>();
			SpawnDataNonEncrypt SpawnInfo = new SpawnDataNonEncrypt();
			SpawnInfo.AreaIndex = TutorialStartArea;
			SpawnInfo.Wave = 0;
			SpawnInfo.SpawnTime = 0f;
			// Two hops: the player start point's NextMoveIndex leads to a spawn point, and that
			// point's NextMoveIndex gives the actual spawn index.
			int iBeforeIndex = FindPlayerStartPoint(0, iSlotNum).NextMoveIndex;
			int iSpawnIndex = GetSpawnPoint(iBeforeIndex).NextMoveIndex;
			SpawnInfo.SpawnPointIndex = iSpawnIndex;
			SpawnPoint spawnPoint = GetSpawnPoint(iSpawnIndex);
			spawnPoint.SlotIndex = iSlotNum;

			ut.Create(this, Hero.Value, 0, SpawnInfo);
			MyUnit.Add(ut);

			// Stops once the party's slot count is reached, even if more tutorial heroes remain.
			if (MyUnit.Count >= Singleton<AccountInfo>.instance.PartyManager.party.GetSlotCount())
				break;
		}

		//Effect pool
		Singleton<EffectPool>.instance.ForcePrecache(EventEffectIndex.Revive, MyUnit.Count);
	}

	/// <summary>
	/// Spawns each not-yet-spawned hero with a revive effect, 0.3 s apart. The effects come from
	/// the pool precached in SetupMyUnits.
	/// </summary>
	IEnumerator StartSpawnMyUnits()
	{
		for (int i = 0; i < MyUnit.Count; ++i)
		{
			if (!MyUnit[i].isSpawn)
			{
				AddUnit(MyUnit[i]);
				MyUnit[i].Spawn(true);
				AddCurrentAreaUnit(MyUnit[i]);

				Effect eff = Singleton<EffectPool>.instance.GetEffect(EventEffectIndex.Revive, MyUnit[i].thisGameObject,
																		true, true, true, 0, 0);
				eff.PlayEffect(MyUnit[i].tr.position);
				yield return new WaitForSeconds(0.3f);
			}
		}
	}


	protected override void SetupEnemies()
	{
		List<Unit>[] EnemyList = new List<Unit>[MaxArea + 1];

		for (int iArea = 0; iArea <= MaxArea; iArea++)
		{
			EnemyList[iArea] = new List<Unit>();
			List<SpawnData> SpawnInfo = SpawnManager.instance.GetAreaSpawnData(iArea);

			for (int iNum = 0; iNum < SpawnInfo.Count; ++iNum)
			{
				GameObject newUnit = (GameObject)GameObject.Instantiate(UnitPrefab);

				//튜토리얼 Unit클래스 변경
				Unit ut = newUnit.AddComponent<Unit_Tutorial>();
				newUnit.name = string.Format(EnemyNameFormat, iArea, iNum);

				var heroInfo = new NPCInfo(1, SpawnInfo[iNum].UnitIndex);
				heroInfo.level = SpawnInfo[iNum].UnitLevel;
				heroInfo.grade = SpawnInfo[iNum].UnitGrade;
				heroInfo.allSkillLevel = SpawnInfo[iNum].UnitSkillLevel;

				ut.Create(this, heroInfo, 1, SpawnInfo[iNum]);

				AddUnit(ut);

				// Enemies in a later area, a later wave or with a delayed spawn time are created
				// hidden. For example, an area 3 unit while CurrentArea is 2 gets Spawn(false).
				if (SpawnInfo[iNum].AreaIndex > CurrentArea || SpawnInfo[iNum].Wave > 0f || SpawnInfo[iNum].SpawnTime > 0f)
				{
					ut.Spawn(false);
				}
				else
				{
					ut.Spawn(true);
				}

				EnemyList[iArea].Add(ut);
			}
		}
		SetupEnemiesDropInfo(EnemyList);
	}

	protected override void CheckBossCinemaShow()
	{
		// Clearing the flag keeps the boss from spawning ahead of its cinematic.
		bSpawnBossBeforeCinema = false;
	}

	protected override IEnumerator BattleWaiting()
	{
		TutorialManager.instance.StartTutorial();
		ChangeArea(currentArea);
		currentTrigger.bCheckStart = true;

		if (currentArea == TutorialStartArea)
		{
			yield return new WaitForSeconds(3f);
			yield return StartSpawnMyUnits();
		}
		while (!CheckStateAIControllers(AIController.State.Wait))
			yield return new WaitForSeconds(0.5f);

		cameraMover.speed = 1.0f;

		yield return new WaitForSeconds(0.1f);
		int iStartCount = GetAliveMyUnitNum();
		// Half the living heroes, but at least one. For example, 5 alive gives 2, and 1 alive
		// gives max(1, 0) = 1. Once the area trigger has counted that many units, the camera is
		// sent to the area.
		iStartCount = Mathf.Max(1, iStartCount / 2);
		while (true)
		{
			// Moves on only when the camera has arrived and every AI is idle.
			if (cameraMover.IsReachedTarget(currentArea) && CheckStateAIControllers(AIController.State.Wait))
			{
				battleState = BattleState.BattleReady;
				break;
			}

			if (currentTrigger.UnitCount >= iStartCount && cameraMover.NextIndex != currentArea)
			{
				cameraMover.NextIndex = currentArea;
			}

			yield return new WaitForSeconds(0.1f);
		}
		currentTrigger.bCheckStart = false;

		CompletedMoveArea();
	}

	protected override IEnumerator BattleReady()
	{
		float OldTimeScale = Time.timeScale;

		bEndCinematicEvent = false;
		if (unitBoss != null)
		{
			// The cinematic runs at normal speed; the saved time scale is restored after it ends.
			Time.timeScale = 1f;

			cinematicEventController.Play(CompletedCinematicEvent, unitBoss);
		}
		else
		{
			bEndCinematicEvent = true;
		}
		AddCurrentAreaUnit(unitBoss);

		while (!bEndCinematicEvent)
			yield return new WaitForSeconds(0.1f);

		BattleUI.SetBoss(unitBoss, 1);
		Time.timeScale = OldTimeScale;

		//첫번째일 경우 BattleStart Image보여줌
		if (BattleUI.FxStart != null && CurrentArea == 1)
		{
			BattleUI.FxStart.gameObject.SetActive(true);

			RuntimeAnimatorController ac = BattleUI.FxStart.runtimeAnimatorController;
			float animLength = 0;
			// Waits for the longest clip in the controller plus 0.3 s before hiding the start
			// image.
			for (int i = 0; i < ac.animationClips.Length; ++i)
			{
				if (animLength < ac.animationClips[i].length)
					animLength = ac.animationClips[i].length;
			}
			yield return new WaitForSeconds(animLength + 0.3f);

			BattleUI.FxStart.gameObject.SetActive(false);
		}

        cameraMover.enableDrag = true;

        yield return new WaitForSeconds(0.2f);

		ChangeStateAIControllers(AIController.State.Ready);
		battleState = BattleState.BattleBegin;

		TutorialManager.instance.BossCinematicComplete();
    }

    protected override IEnumerator BattleBegin()
	{
        cameraMover.enableDrag = true;
		areaClearType = AreaClearType.None;
		BattleBeginStartTime = Time.time;
		if (BattleStartTime <= 0)
			BattleStartTime = Time.time;

		for (int i = 0; i < CurrentAreaUnits.Count; ++i)
		{
			for (int j = 0; j < CurrentAreaUnits[i].Buffer.Count; j++)
			{
				// Each buff on each unit in the area is told that the battle has begun.
				CurrentAreaUnits[i].Buffer[j].StartBattleState(BattleState.BattleBegin);
			}
		}

		IsEnemyInvincible = true;
		// Checks every 0.1 s. With enemies invincible this loop only ends once IsEnemyInvincible
		// is cleared and no enemy is alive.
		while ((areaClearType = CheckAliveUnits()) == AreaClearType.None)
		{
			UpdateCurrentAreaUnits();
			yield return new WaitForSeconds(0.1f);
		}

		TotalRealBattleTime += Time.time - BattleBeginStartTime;
		BattleBeginStartTime = 0f;

		battleState = BattleState.BattleEnd;
        cameraMover.enableDrag = false;
    }

    protected override IEnumerator BattleEnd()
	{
		// The victory cinematic only plays when the final area is cleared.
		if (areaClearType == AreaClearType.Clear && currentArea >= MaxArea)
			StartCoroutine(CinematicVictory());

		float fTime = Time.realtimeSinceStartup;
		while (!CheckStateAIControllers(AIController.State.Wait))
		{
			// Uses real time, so a changed time scale does not stretch the wait. After 3 s the AIs
			// are forced to Wait on every pass.
			if (Time.realtimeSinceStartup - fTime > 3.0f)
			{
				ChangeStateAIControllers(AIController.State.Wait, 0);
			}
			if (currentArea >= MaxArea)
			{
				for (int i = 0; i < GetCurrentAreaUnitNum(); ++i)
				{
					Unit ut = GetCurrentAreaUnit(i);
					// This is an exact type check, so subclasses such as Unit_Tutorial do not
					// match Unit and are killed here.
					if (ut.area != currentArea || ut.GetType() != typeof(Unit))
					{
						if (ut.isDied == false)
							ut.Died();
					}
				}
			}
			yield return new WaitForSeconds(0.5f);
		}

		if (areaClearType == AreaClearType.Clear)
		{
			clearArea = CurrentArea;
			LocalClearAreaProc();

			if (currentArea >= MaxArea)
			{
				battleState = BattleState.BattleExit;
			}
			else
			{
				battleState = BattleState.BattleMoving;
			}
		}
		else
		{
			battleState = BattleState.BattleExit;
		}
	} 

	void Update()
	{
		if (!bIsStartedFadeIn)
		{
			// The fade-in runs once, on the first frame.
			if (screenChanger != null) 
			{
				screenChanger.StartScreenChanger (null);
			}
			bIsStartedFadeIn = true;
		}
		else
		{
			if (unitBoss != null && CurrentArea == MaxArea
				&& BattleBeginStartTime + 10.0f < Time.time)
			{
				// Ten seconds into the final-area battle, the boss's mana is refilled every frame.
				// Its ultimate fires once, and nulling it stops any repeat.
				unitBoss.SetMana(unitBoss.GetMaxMana());
				
				if (unitBoss.UltimateSkill != null && unitBoss.UltimateSkill.IsUsable())
				{
					unitBoss.UltimateSkill.Action();
					unitBoss.UltimateSkill = null;
				}
			}
		}

	}

	public override void ReturnLobby()
	{
		StartCoroutine(WaitMoveToLobby());
	}

	IEnumerator WaitMoveToLobby()
	{
		LoadingController.GarbageCollect();
		// Waits 3 s after garbage collection before the base lobby return and the NPC message
		// callback.
		yield return new WaitForSeconds(3);
		base.ReturnLobby();
		
		TutorialManager.instance.Callback_NpcMessage(true);
	}
	
	public override float GetManaRegenRate()
	{
		// No passive regen, so mana only comes from FilledMana.
		return 0f;
	}
	
	public void FilledMana(int iMyUnit)
	{
		// An out-of-range index leaves mana unchanged, but the NPC message callback still fires.
		if (MyUnit.Count > iMyUnit)
			MyUnit[iMyUnit].SetMana(MyUnit[iMyUnit].GetMaxMana());
		
		TutorialManager.instance.Callback_NpcMessage(true);
	}
	
	public override void ActionSkillCallback(Unit ut, Skill.ESkillType type, Skill skill)
	{
		base.ActionSkillCallback(ut, type, skill);

		if (type == Skill.ESkillType.Ultimate)
		{
			if (ut == unitBoss)
			{
				// The boss ultimate hands off to WaitBossSkillEnd; a hero's ultimate completes
				// that hero's skill prompt.
				StartCoroutine(WaitBossSkillEnd());
			}
			else
			{
				// If ut is not found, i ends at MyUnit.Count, and the check below skips the prompt when
				// that is 2 or more; a slot without a button has no prompt.
				int i = 0;
		
				for (;i<MyUnit.Count;++i)
				{
					if (MyUnit[i] == ut)
						break;
				}
				
				if (TouchSkillObjs.Length > i && TouchSkillObjs[i] != null)
				{
					TouchSkillObjs[i].UsingSkillComplete();
				}
			} 
		}
	}

	IEnumerator WaitBossSkillEnd()
	{
		yield return Utility.Game.WaitSeconds_1;

		for (int i = 0; i < MyUnit.Count; i++)
		{
			// Caps each hero's HP at half its max. For example, max 1000 and HP 800 becomes 500,
			// while HP 300 stays as it is.
			double maxHp_half = MyUnit[i].GetMaxHP() * 0.5;
			double currHp = MyUnit[i].GetHP();
			if (maxHp_half < currHp)
			{
				MyUnit[i].SetHP(maxHp_half);
			}
		}
		yield return new WaitForSeconds(4);
		TutorialManager.instance.BossSkillEnd();
	}

	
	
	protected override AreaClearType CheckAliveUnits()
	{
		if (!IsEnemyInvincible && GetAliveEnemyNum() == 0)
		{
			return AreaClearType.Clear;
		}
		else if (GetAliveMyUnitNum() == 0)
		{
			return AreaClearType.None;
		}		
		
		return AreaClearType.None;
	}

	public override bool IsExistEnemy(Unit ut)
	{
		for (int i = 0; i < GetCurrentAreaUnitNum(); ++i)
		{
			Unit tmpUt = GetCurrentAreaUnit(i);

			if (tmpUt.GetTeamIndex() == ut.GetTeamIndex() || tmpUt.isDied == true)
				continue;

			return true;
		}

		// With no living unit of another team in the area, this still reports an enemy while
		// enemies are invincible, so units keep fighting.
		return IsEnemyInvincible;
	}

	private void DiedUnitCallback( Unit ut )
	{
		DiedUnitList.Add(ut);
	}

	private IEnumerator RevieTick()
	{
		while (true)
		{
			if (DiedUnitList.Count > 0)
			{
				for (int i = 0; i < DiedUnitList.Count; i++)
				{
					// Friendly units are always revived. Other teams are revived only while
					// enemies are invincible.
					if (DiedUnitList[i].GetRealTeamIndex() != (int)eTeamInfo.TEAM_FRIENDLY && !IsEnemyInvincible)
						continue;

					DiedUnitList[i].Revive(null, 0.5f);
				}
				DiedUnitList.Clear();
			}
			yield return Utility.Game.WaitSeconds_1;
		}
	}

	public void ForceSelectUnit(int iMyUnit)
	{
		// Out-of-range indexes are ignored.
		if (MyUnit.Count <= iMyUnit)
			return;

		PlayerController.pc.SetSelectUnit(MyUnit[iMyUnit], true);
	}

	protected override void InitBattleUI()
    {
		// The party is rebuilt from the spawned heroes before base.InitBattleUI, so the skill
		// buttons match MyUnit order.
		SetUnitPartyForBattleSkill();
        base.InitBattleUI();

		BattleUI.BattleRound.gameObject.SetActive(false);
		if (BattleUI.Skills.Length > 1)
		{
			// Button 0 is tied to the CheckBattle step and button 1 to the Battle step.
			TouchSkillObjs[0] = TutorialManager.CreateTutorialObject<TutorialObject_UseSKill>(BattleUI.Skills[0].gameObject,
																								  (int)TutorialIndex.CheckBattle);
			TouchSkillObjs[1] = TutorialManager.CreateTutorialObject<TutorialObject_UseSKill>(BattleUI.Skills[1].gameObject,
																								  (int)TutorialIndex.Battle);
		}
	}

	private void SetUnitPartyForBattleSkill()
	{
		Singleton<AccountInfo>.instance.PartyManager.ChangePartyType(eBattleMode.STORY); 
		Singleton<AccountInfo>.instance.PartyManager.party.RemoveAllSlot();

		for (int i = 0; i < GameController.gc.MyUnit.Count; i++)
		{
			Singleton<AccountInfo>.instance.Heroes.Add(GameController.gc.MyUnit[i].heroInfo.uid, GameController.gc.MyUnit[i].heroInfo);
			// Slot i holds MyUnit[i], which keeps the party order the same as the TouchSkillObjs
			// indexing.
			Singleton<AccountInfo>.instance.PartyManager.party.AddPartySlot(i, GameController.gc.MyUnit[i].heroInfo.uid);
		}
	}

}
