using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of the battle modes' controllers. Start sets the battle up, then runs the coroutine of each
/// battleState in turn: BattleWaiting → BattleReady → BattleBegin → BattleEnd → BattleMoving (next area)
/// or BattleExit → the calculator's End, the mode's end request to the server, then Exit.
/// </summary>
public class GameController : MonoBehaviour
{
	public enum BattleState { BattleWaiting, BattleReady, BattleBegin, BattleEnd, BattleMoving, BattleExit }

	public static GameController gc;
	public static GameController GC { get { return gc; } }
	/// <summary>{0}: slot or area, {1}: index in the area.</summary>
	public static string EnemyNameFormat = "Enemy_{0}_{1}";

	public string MyUnitNameFormat = "MyUnit_{0}";
	public string MyUnitNameFormat_Fake = "FakeUnit_{0}";
	public GameObject UnitPrefab;

	public BattleState battleState { get; set; }
	public float BattleBeginStartTime;
	public float BattleStartTime;
	public float TotalRealBattleTime;
	public AreaClearType areaClearType;

	public List<SpawnPoint> ListSpawnPoints = new List<SpawnPoint>();
	public Dictionary<int, SpawnPoint> DictSpawnPoints = new Dictionary<int, SpawnPoint>();
	public int MaxArea { get; set; }
	public int currentArea;
	public int CurrentArea { get { return currentArea; } set { currentArea = value; } }
	public int clearArea;

	public List<Unit> MyUnit = new List<Unit>();
	public List<Unit> ListUnit = new List<Unit>();
	public List<Unit> CurrentAreaUnits = new List<Unit>();
	public Unit unitBoss;
	public Unit LastDiedEnemy;
	public UnitDelegate UnitDiedCallbacks;

	public CameraMover cameraMover;
	public UIBattleMain BattleUI;
	public AreaTrigger currentTrigger;
	public CinematicEventController cinematicEventController = new CinematicEventController();
	public ScreenChanger screenChanger;
	public bool bSpawnBossBeforeCinema;
	public bool bEndCinematicEvent;
	public bool bIsStartedFadeIn;

	protected virtual void Start()
	{
		gc = this;
		Init();
		ApplyUnitGlobalBuff();
		CheckBossCinemaShow();
		InitBattleUI();
		StartCoroutine(BattleFlow());
	}

	/// <summary>The battle's effects go with its scene: the pool forgets them.</summary>
	protected virtual void OnDestroy()
	{
		if (gc == this)
			gc = null;
		if (EffectPool.IsInstantiate())
			Singleton<EffectPool>.instance.Clear();
	}

	IEnumerator BattleFlow()
	{
		while (true)
		{
			switch (battleState)
			{
				case BattleState.BattleWaiting: yield return StartCoroutine(BattleWaiting()); break;
				case BattleState.BattleReady: yield return StartCoroutine(BattleReady()); break;
				case BattleState.BattleBegin: yield return StartCoroutine(BattleBegin()); break;
				case BattleState.BattleEnd: yield return StartCoroutine(BattleEnd()); break;
				case BattleState.BattleMoving:
					ChangeArea(currentArea + 1);
					ChangeStateAIControllers(AIController.State.MoveNextArea);
					battleState = BattleState.BattleWaiting;
					break;
				default:
					yield return StartCoroutine(CalculateGameManager.instance.GetCalculateGame().End(this));
					yield return StartCoroutine(SendBattleEnd());
					Exit();
					yield break;
			}
		}
	}

	/// <summary>The mode's end request with the battle's result, its reply awaited; the modes without one send nothing.</summary>
	IEnumerator SendBattleEnd()
	{
		bool bReplied = false;
		NetworkDelegate cb = code => bReplied = true;
		bool bClear = areaClearType == AreaClearType.Clear;
		List<Unit> heroes = MyUnit.FindAll(u => !u.isFakeMine);
		switch (SceneController.Mode)
		{
			case eBattleMode.CONSTELLATION:
				((NetWork_AwakenDGEnd)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_END, cb)).Send(SceneController.MapInfo.Index, currentArea + (bClear ? 1 : 0), heroes.ConvertAll(u => u.heroInfo.uid).ToArray());
				break;
			case eBattleMode.PERSONALRAID:
				((NetWork_PersonalRaidEnd)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_PERSONALRAID_END, cb)).Send(SceneController.MapInfo.Index, bClear, TotalRealBattleTime);
				break;
			case eBattleMode.GUILDWAR:
				// a win takes the guard's most stars (elite 4, normal 3), one less for each hero lost, at least 1
				NetWork_GuildWarEnd end = (NetWork_GuildWarEnd)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_END, cb);
				end.Send(bClear ? Mathf.Max(1, end.iMaxStar - heroes.FindAll(u => u.isDied).Count) : 0);
				break;
			default:
				yield break;
		}
		while (!bReplied)
			yield return null;
	}

	/// <summary>The battle's setup, the spawn points and the units of both sides included.</summary>
	protected virtual void Init()
	{
		gc = this;
		if (UnitPrefab == null)
			UnitPrefab = ResourceManager.LoadData<GameObject>(AssetBundleNames.Battle, "UnitBase");
		if (cameraMover == null)
			cameraMover = FindObjectOfType<CameraMover>();
		CalculateGameManager.instance.GetCalculateGame().Reset();
		Singleton<EffectPool>.instance.PrecacheCommonEffect();
		InitSpawnPoints();
		SetupMyUnits();
		SetupFriends();
		SetupEnemies();
	}

	/// <summary>The scene's points tagged SpawnPoint; the areas are those of the map's spawn table.</summary>
	protected virtual void InitSpawnPoints()
	{
		ListSpawnPoints.Clear();
		DictSpawnPoints.Clear();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("SpawnPoint"))
		{
			SpawnPoint pt = go.GetComponent<SpawnPoint>();
			ListSpawnPoints.Add(pt);
			DictSpawnPoints[pt.Index] = pt;
		}
		int iArea = 0;
		while (SpawnManager.instance.GetAreaSpawnData(iArea + 1) != null)
			++iArea;
		MaxArea = iArea;
	}

	protected virtual void SetupMyUnits()
	{
		PartyInfo party = Singleton<AccountInfo>.instance.PartyManager.party;
		for (int i = 0; i < party.GetSlotCount(); ++i)
		{
			long uid = party.GetPartySlotUID(i);
			if (uid <= 0)
				continue;
			GameObject go = (GameObject)Instantiate(UnitPrefab);
			go.name = string.Format(MyUnitNameFormat, i);
			Unit ut = go.AddComponent<Unit>();
			SpawnDataNonEncrypt sd = new SpawnDataNonEncrypt();
			sd.AreaIndex = currentArea;
			sd.SpawnPointIndex = FindPlayerStartPoint(0, i).Index;
			ut.Create(this, Singleton<AccountInfo>.instance.Heroes[uid], 0, sd);
			ut.area = currentArea;
			AddUnit(ut);
			AddCurrentAreaUnit(ut);
			MyUnit.Add(ut);
			ut.Spawn(true);
		}
	}

	protected virtual void SetupFriends()
	{
	}

	/// <summary>The spawn table's units of every area; those of later areas, waves or delays wait unspawned. The last unit of the last area is the boss.</summary>
	protected virtual void SetupEnemies()
	{
		List<Unit>[] perArea = new List<Unit>[MaxArea + 1];
		for (int iArea = 0; iArea <= MaxArea; ++iArea)
		{
			perArea[iArea] = new List<Unit>();
			List<SpawnData> list = SpawnManager.instance.GetAreaSpawnData(iArea);
			for (int i = 0; list != null && i < list.Count; ++i)
			{
				if (list[i].UnitIndex <= 0)
					continue;
				GameObject go = (GameObject)Instantiate(UnitPrefab);
				go.name = string.Format(EnemyNameFormat, iArea, i);
				Unit ut = go.AddComponent<Unit>();
				HeroInfo info = new HeroInfo();
				info.heroIndex = list[i].UnitIndex;
				info.level = list[i].UnitLevel;
				info.grade = list[i].UnitGrade;
				ut.Create(this, info, 1, list[i]);
				AddUnit(ut);
				bool bNow = list[i].AreaIndex <= currentArea && list[i].Wave <= 0 && list[i].SpawnTime <= 0f;
				ut.Spawn(bNow);
				if (bNow)
					AddCurrentAreaUnit(ut);
				perArea[iArea].Add(ut);
				unitBoss = iArea == MaxArea ? ut : unitBoss;
			}
		}
		SetupEnemiesDropInfo(perArea);
	}

	/// <summary>The battle's drops (BattleGain) go to the last enemy of each area: what it drops when it dies.</summary>
	protected void SetupEnemiesDropInfo(List<Unit>[] perArea)
	{
		for (int i = 0; i < perArea.Length; ++i)
		{
			int item = Singleton<AccountInfo>.instance.BattleGain.GetAreaItem(i);
			if (item > 0 && perArea[i].Count > 0)
				perArea[i][perArea[i].Count - 1].heroInfo.AddDeadDropItem(item);
		}
	}

	protected virtual void ApplyUnitGlobalBuff()
	{
	}

	protected virtual void CheckBossCinemaShow()
	{
		bSpawnBossBeforeCinema = unitBoss != null;
	}

	protected virtual void InitBattleUI()
	{
		BattleUI = ((GameObject)Instantiate(Singleton<ResourceManager>.instance.GetBattleRootPrefab())).GetComponent<UIBattleMain>();
		BattleUI.Init();
	}

	protected virtual IEnumerator BattleWaiting()
	{
		ChangeArea(currentArea);
		ChangeStateAIControllers(AIController.State.MoveNextArea);
		cameraMover.NextIndex = currentArea;
		while (!(cameraMover.IsReachedTarget(currentArea) && CheckStateAIControllers(AIController.State.Wait)))
			yield return new WaitForSeconds(0.1f);
		CompletedMoveArea();
		battleState = BattleState.BattleReady;
	}

	protected virtual IEnumerator BattleReady()
	{
		yield return new WaitForSeconds(0.2f);
		ChangeStateAIControllers(AIController.State.Ready);
		battleState = BattleState.BattleBegin;
	}

	protected virtual IEnumerator BattleBegin()
	{
		areaClearType = AreaClearType.None;
		BattleBeginStartTime = Time.time;
		if (BattleStartTime <= 0)
			BattleStartTime = Time.time;
		for (int i = 0; i < CurrentAreaUnits.Count; ++i)
			for (int j = 0; j < CurrentAreaUnits[i].Buffer.Count; ++j)
				CurrentAreaUnits[i].Buffer[j].StartBattleState(BattleState.BattleBegin);
		while ((areaClearType = CheckAliveUnits()) == AreaClearType.None)
		{
			UpdateCurrentAreaUnits();
			yield return new WaitForSeconds(0.1f);
		}
		TotalRealBattleTime += Time.time - BattleBeginStartTime;
		BattleBeginStartTime = 0;
		battleState = BattleState.BattleEnd;
	}

	protected virtual IEnumerator BattleEnd()
	{
		ChangeStateAIControllers(AIController.State.Wait);
		while (!CheckStateAIControllers(AIController.State.Wait, false))
			yield return new WaitForSeconds(0.5f);
		if (areaClearType == AreaClearType.Clear)
		{
			clearArea = currentArea;
			LocalClearAreaProc();
		}
		battleState = areaClearType == AreaClearType.Clear && currentArea < MaxArea ? BattleState.BattleMoving : BattleState.BattleExit;
	}

	public virtual void Exit()
	{
		ReturnLobby();
	}

	public virtual void ReturnLobby()
	{
		Time.timeScale = 1f;
		LoadingController.SetLoadSceneInfo(null);
		SceneManager.LoadScene(LoadingController.LoadingScene);
	}

	public virtual void Callback_PauseWindow(bool bResult)
	{
	}

	/// <summary>The share of a unit's mana regen it gets now: all of it during the fight, none before.</summary>
	public virtual float GetManaRegenRate()
	{
		return battleState == BattleState.BattleBegin ? 1f : 0f;
	}

	public virtual float GetDamageAmplification()
	{
		return 1f;
	}

	public virtual void ActionSkillCallback(Unit ut, Skill.ESkillType type, Skill skill)
	{
	}

	/// <summary>Point index: team × 100 + area × 5 + slot.</summary>
	public virtual SpawnPoint FindSpawnPointAreaBySlot(int iTeamIndex, int AreaIndex, int iSlot)
	{
		return GetSpawnPoint(iTeamIndex * 100 + AreaIndex * 5 + iSlot);
	}

	public SpawnPoint FindPlayerStartPoint(int iTeamIndex, int iSlot)
	{
		return FindSpawnPointAreaBySlot(iTeamIndex, 0, iSlot);
	}

	public SpawnPoint GetSpawnPoint(int index)
	{
		SpawnPoint sp;
		return DictSpawnPoints.TryGetValue(index, out sp) ? sp : null;
	}

	/// <summary>The nearest living, targetable unit of the other team in the current area.</summary>
	public virtual Unit FindBestTarget(Unit ut)
	{
		Unit best = null;
		float fBest = float.MaxValue;
		for (int i = 0; i < CurrentAreaUnits.Count; ++i)
		{
			Unit u = CurrentAreaUnits[i];
			if (u.GetTeamIndex() == ut.GetTeamIndex() || u.isDied || !u.isSpawn || u.isImpossibleTargeting || (u.isHidden && !ut.isDetecting))
				continue;
			float f = (u.tr.position - ut.tr.position).sqrMagnitude;
			if (f < fBest)
			{
				fBest = f;
				best = u;
			}
		}
		return best;
	}

	public virtual bool IsExistEnemy(Unit ut)
	{
		for (int i = 0; i < CurrentAreaUnits.Count; ++i)
			if (CurrentAreaUnits[i].GetTeamIndex() != ut.GetTeamIndex() && !CurrentAreaUnits[i].isDied)
				return true;
		return false;
	}

	public void AddUnit(Unit ut)
	{
		if (!ListUnit.Contains(ut))
			ListUnit.Add(ut);
	}

	/// <summary>Null is skipped.</summary>
	public void AddCurrentAreaUnit(Unit ut)
	{
		if (ut != null && !CurrentAreaUnits.Contains(ut))
			CurrentAreaUnits.Add(ut);
	}

	public int GetCurrentAreaUnitNum()
	{
		return CurrentAreaUnits.Count;
	}

	public Unit GetCurrentAreaUnit(int i)
	{
		return CurrentAreaUnits[i];
	}

	/// <summary>Whether every living, spawned unit of the area (only the own ones with bOnlyMine) is in state s.</summary>
	public bool CheckStateAIControllers(AIController.State s, bool bOnlyMine = true)
	{
		for (int i = 0; i < CurrentAreaUnits.Count; ++i)
		{
			Unit ut = CurrentAreaUnits[i];
			if (ut.isDied || !ut.isSpawn || (bOnlyMine && ut.GetTeamIndex() != 0))
				continue;
			if (ut.GetAIState() != s)
				return false;
		}
		return true;
	}

	/// <summary>Every living unit of the area goes to state s, acting after fDelay seconds.</summary>
	public void ChangeStateAIControllers(AIController.State s, float fDelay = 0f)
	{
		for (int i = 0; i < CurrentAreaUnits.Count; ++i)
			if (!CurrentAreaUnits[i].isDied)
				CurrentAreaUnits[i].aiController.ChangeState(s, fDelay);
	}

	public void SetActiveCurrentTrigger()
	{
		if (currentTrigger == null)
			currentTrigger = new AreaTrigger();
		currentTrigger.iArea = currentArea;
	}

	/// <summary>Units that have come to the current area (spawned since) join it; the dead stay listed.</summary>
	public void UpdateCurrentAreaUnits()
	{
		for (int i = 0; i < ListUnit.Count; ++i)
			if (ListUnit[i].isSpawn && ListUnit[i].area == currentArea)
				AddCurrentAreaUnit(ListUnit[i]);
	}

	/// <summary>The living own units go along to the area; its list is rebuilt.</summary>
	public void ChangeArea(int area)
	{
		currentArea = area;
		CurrentAreaUnits.Clear();
		for (int i = 0; i < MyUnit.Count; ++i)
			if (!MyUnit[i].isDied && MyUnit[i].isSpawn)
				MyUnit[i].area = area;
		UpdateCurrentAreaUnits();
		SetActiveCurrentTrigger();
	}

	/// <summary>The area's waiting first-wave enemies appear.</summary>
	public void CompletedMoveArea()
	{
		for (int i = 0; i < ListUnit.Count; ++i)
		{
			Unit ut = ListUnit[i];
			if (!ut.isSpawn && !ut.isDied && ut.area == currentArea && ut.GetTeamIndex() != 0 && ut.spawnData.Wave <= 0)
			{
				// the area's boss; without bSpawnBossBeforeCinema its entrance (BattleReady) brings it on
				if (ut.res_Creature.Type == ResCreature.eType.Boss)
				{
					unitBoss = ut;
					if (!bSpawnBossBeforeCinema)
						continue;
				}
				ut.Spawn(true);
				AddCurrentAreaUnit(ut);
			}
		}
	}

	public void CompletedCinematicEvent()
	{
		bEndCinematicEvent = true;
	}

	public IEnumerator CinematicVictory()
	{
		for (int i = 0; i < MyUnit.Count; ++i)
			if (!MyUnit[i].isDied)
				MyUnit[i].aiController.ChangeState(AIController.State.Wait);
		yield return new WaitForSeconds(1f);
	}

	/// <summary>The dead of the cleared area are taken off the field.</summary>
	public void LocalClearAreaProc()
	{
		for (int i = CurrentAreaUnits.Count - 1; i >= 0; --i)
			if (CurrentAreaUnits[i].isDied)
			{
				CurrentAreaUnits[i].thisGameObject.SetActive(false);
				CurrentAreaUnits.RemoveAt(i);
			}
	}

	protected virtual AreaClearType CheckAliveUnits()
	{
		if (GetAliveEnemyNum() == 0)
			return AreaClearType.Clear;
		if (GetAliveMyUnitNum() == 0)
			return AreaClearType.Fail;
		return AreaClearType.None;
	}

	protected virtual int GetAliveMyUnitNum()
	{
		int n = 0;
		for (int i = 0; i < MyUnit.Count; ++i)
			if (MyUnit[i].isSpawn && !MyUnit[i].isDied)
				++n;
		return n;
	}

	/// <summary>Living enemies of the area, the ones still waiting to spawn in it included.</summary>
	protected virtual int GetAliveEnemyNum()
	{
		int n = 0;
		for (int i = 0; i < ListUnit.Count; ++i)
			if (ListUnit[i].GetTeamIndex() != 0 && ListUnit[i].area == currentArea && !ListUnit[i].isDied)
				++n;
		return n;
	}

	protected virtual void SetLastDiedEnemy(Unit ut)
	{
		if (ut.GetTeamIndex() != 0)
			LastDiedEnemy = ut;
	}

	/// <summary>Called by Unit.Died.</summary>
	public void OnUnitDied(Unit ut)
	{
		if (UnitDiedCallbacks != null)
			UnitDiedCallbacks(ut);
		SetLastDiedEnemy(ut);
	}
}
