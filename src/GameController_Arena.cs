#define Arena
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility;

/// <summary>
/// 투기장에서 사용되는 GameController
/// </summary>
public class GameController_Arena : GameController
{
    private UIBattleMain_Arena BattleUI_Arena;

    public float fReaminBattleTime;

    readonly float BattleTime = 300f;  // 투기장 전투 최대 시간 300초

    [HideInInspector]
    public List<Unit> EnemyHeros = new List<Unit>();

    protected readonly int iDefAdvantageSkillIndex = 900001;      //버프:적0: 방어력증가
    protected readonly int iArenaSkillIndex = 900002;                 //버프:아군0, 적0: 마나회복량 증가, 대미지 증가
    public override void Callback_PauseWindow(bool bResult)
    {
        if (BattleUI_Arena != null)
        {
            BattleUI_Arena.SetActiveButton_LockScreen();
        }
    }

    public override float GetManaRegenRate()
    {
        if (battleState == BattleState.BattleBegin)
            return Singleton<AccountInfo>.instance.Arena.fManaRegenPer;

        return 0;
    }

    public override float GetDamageAmplification()
    {
        if (battleState != BattleState.BattleBegin)
            return 1.0f;

        if (Singleton<AccountInfo>.instance.Arena.iDmgAmplificationSecond == 0)
            return 1;

        //몇초가 지났는지를 구한다.
        int iSecond = (int)Time.time - (int)GameController.GC.BattleBeginStartTime;

        //몇단계인지 구한다.
        int iLevel = iSecond / Singleton<AccountInfo>.instance.Arena.iDmgAmplificationSecond;

        //대미지 % 를 구한다.
        return (1.0f + (iLevel * Singleton<AccountInfo>.instance.Arena.fDmgAmplificationPer));
    }

    protected override void Start()
    {
        fReaminBattleTime = BattleTime;
        base.Start();
    }

    protected override void InitSpawnPoints()
    {
        // find spawn points in scene
        var pointObjs = GameObject.FindGameObjectsWithTag("SpawnPoint");
        ListSpawnPoints.Clear();
        DictSpawnPoints.Clear();
        for (int i = 0; i < pointObjs.Length; ++i)
        {
            SpawnPoint pt = pointObjs[i].GetComponent<SpawnPoint>();
            pointObjs[i].SetActive(false);

            ListSpawnPoints.Add(pt);
            DictSpawnPoints.Add(pt.Index, pt);
        }

        MaxArea = 1;
    }

    protected override void SetupMyUnits()
    {
        Unit BackUnit = null;

        for (int i = 0; i < Singleton<AccountInfo>.instance.PartyManager.party.GetSlotCount(); ++i)
        {
            long herouid = Singleton<AccountInfo>.instance.PartyManager.party.GetPartySlotUID(i);

            if (herouid <= 0)
                continue;

            //spawn
            GameObject baseObj = (GameObject)GameObject.Instantiate(UnitPrefab);
            baseObj.name = string.Format(MyUnitNameFormat, i);
            Unit ut = baseObj.AddComponent<Unit>();
            HeroInfo info = Singleton<AccountInfo>.instance.Heroes[herouid];
            SpawnDataNonEncrypt spawnData = new SpawnDataNonEncrypt();
            spawnData.AreaIndex = 0;
            spawnData.Wave = 0;
            spawnData.SpawnTime = 0;
            spawnData.SpawnPointIndex = FindPlayerStartPoint(0, i).Index;

            ut.Create(this, info, 0, spawnData);
            ut.area = currentArea;

            ut.delegate_TakeDamage += UIBattleMain_Arena.UnitTakeDamage;

            AddUnit(ut);
            AddCurrentAreaUnit(ut);
            MyUnit.Add(ut);
            ut.Spawn(true);

            if (BackUnit == null || info.uid == Singleton<AccountInfo>.instance.PartyManager.party.GetLeaderHeroUID())
                BackUnit = ut;
        }

        if (BackUnit != null)
        {
#if Arena
            UIArenaVS.instance.SetLeftModel(BackUnit.model);

            //내유닛이 켜질시 버프를 걸어준다.
            ResSkill resSkill = Singleton<ResourceManager>.instance.GetResSkill(iArenaSkillIndex);

            GameObject bufSpawner = new GameObject(Utility.Game.AppendString(Skill.name, (resSkill.Index).ToString()));
            Skill sk = bufSpawner.AddComponent(System.Type.GetType(resSkill.ClassName)) as Skill;
            sk.Init(resSkill, Skill.ESkillType.Hero, string.Empty, BackUnit, this, 1f);
            sk.SetAutoAI(true);
#endif
        }
    }

    protected override void SetupFriends()
    {

    }

    protected override void SetupEnemies()
    {
        Unit BackUnit = null;

        for (int i = 0; i < Singleton<AccountInfo>.instance.EnemyParty.iMaxPartyCount; ++i)
        {
            long herouid = Singleton<AccountInfo>.instance.EnemyParty.HeroSeq[i];

            if (herouid <= 0)
                continue;

            //spawn
            GameObject baseObj = (GameObject)GameObject.Instantiate(UnitPrefab);
            baseObj.name = string.Format(GameController.EnemyNameFormat, i, 0);
            Unit ut = baseObj.AddComponent<Unit>();
            HeroInfo info = Singleton<AccountInfo>.instance.EnemyParty.Heroes[herouid];
            SpawnDataNonEncrypt spawnData = new SpawnDataNonEncrypt();
            spawnData.AreaIndex = 0;
            spawnData.Wave = 0;
            spawnData.SpawnTime = 0;
            spawnData.SpawnPointIndex = FindPlayerStartPoint(1, i).Index;

            ut.Create(this, info, 1, spawnData);
            ut.area = currentArea;

            ut.delegate_TakeDamage += UIBattleMain_Arena.UnitTakeDamage;
            ut.delegate_TakeDamage += MultiKillMessage.instance.UnitTakeDamage;

            AddUnit(ut);
            AddCurrentAreaUnit(ut);
            EnemyHeros.Add(ut);
            ut.Spawn(true);

            if (BackUnit == null || info.uid == Singleton<AccountInfo>.instance.EnemyParty.lLeaderHeroSeq)
                BackUnit = ut;
        }

        if (BackUnit != null)
        {
#if Arena
            UIArenaVS.instance.SetRightModel(BackUnit.model);

            //유닛에게 버프효과를 준다.
            ResSkill resSkill = Singleton<ResourceManager>.instance.GetResSkill(iArenaSkillIndex);
            GameObject bufSpawner = new GameObject(Utility.Game.AppendString(Skill.name, (resSkill.Index).ToString()));
            Skill sk = bufSpawner.AddComponent(System.Type.GetType(resSkill.ClassName)) as Skill;
            sk.Init(resSkill, Skill.ESkillType.Hero, string.Empty, BackUnit, this, 1f);
            sk.SetAutoAI(true);

            // 적들에게 방어력 상승버프를 준다.
            resSkill = Singleton<ResourceManager>.instance.GetResSkill(iDefAdvantageSkillIndex);

            bufSpawner = new GameObject(Utility.Game.AppendString(Skill.name, (resSkill.Index).ToString()));
            sk = bufSpawner.AddComponent(System.Type.GetType(resSkill.ClassName)) as Skill;
            sk.Init(resSkill, Skill.ESkillType.Hero, string.Empty, BackUnit, this, 1f);
            sk.SetAutoAI(true);
#endif
        }
    }

    public override void Exit()
    {
        Singleton<MusicManager>.instance.StopAllMusic(1.0f);

        //결과창을 조작하는 곳
        int maxMultiKill = 0; //최대 몇킬인지?
        int iTotalKillCount = 0;  //몇킬했는지?
        int iDiedCount = 0; //몇명 죽었는지?
        long[] heroSeqs = new long[MyUnit.Count];    //flip card 에서 사용하는 hero seq

        for (int i = 0; i < MyUnit.Count; ++i)
        {
            heroSeqs[i] = MyUnit[i].heroInfo.uid;
            iTotalKillCount += MyUnit[i].iKillCount;

            if (maxMultiKill < MyUnit[i].iKillCount)
                maxMultiKill = MyUnit[i].iKillCount;

            if (MyUnit[i].isDied)
                ++iDiedCount;
        }

        bool bVictory = (areaClearType == AreaClearType.Clear);

        if (!bVictory)
        {
            iDiedCount = 0;
            for (int i = 0; i < EnemyHeros.Count; ++i)
            {
                if (EnemyHeros[i].isDied)
                    ++iDiedCount;
            }
        }

        EndBattleUI(maxMultiKill, iTotalKillCount, bVictory, iDiedCount, heroSeqs);

        Singleton<AccountInfo>.instance.BattleGain.ClearAll();

        AlarmManager.instance.BattleEnd();
    }

    protected override void InitBattleUI()
    {
        CreateBattleUI();
    }

    public override void ActionSkillCallback(Unit ut, Skill.ESkillType type, Skill skill)
    {
        if (type == Skill.ESkillType.Ultimate)
        {
            cameraMover.ActionUltimateSkill(ut);
        }
    }

    public override SpawnPoint FindSpawnPointAreaBySlot(int iTeamIndex, int AreaIndex, int iSlot)
    {
        PartyInfo.Formation eFormation = Singleton<AccountInfo>.instance.PartyManager.party.GetFormation();
        if (iTeamIndex == 1)    //Cpu 일경우 
            eFormation = Singleton<AccountInfo>.instance.EnemyParty.eFormation;

        int iFormarion = (((int)eFormation + 1) * 5) + iSlot;   //1열인지 2열인지에 따라. 1열이면 0~4 번 슬롯이고 2열이면 5~9슬롯이다.

        if (iTeamIndex == 1)    //Cpu 일경우 확장된 슬롯이니 인덱스 100 번 만큼 더 밀어줘야한다.
            iFormarion += 100;

        SpawnPoint sp = GetSpawnPoint(iFormarion);

        return sp;
    }

    protected override IEnumerator BattleWaiting()
    {
        //Unit info 빌보드 숨기기(결과창이 넘어갈때에도)
        bool bSaveHidden = Singleton<UnitInfoHUDManager>.instance.isHidden;
        Singleton<UnitInfoHUDManager>.instance.isHidden = true;

        float fShowTime = UIArenaVS.instance.Show();
        while (CheckStateAIControllers(AIController.State.Wait, false) == false)
        {
            yield return new WaitForSeconds(0.5f);
            fShowTime -= 0.5f;
        }

        // vs UI 보여주는 시간정도 대기.
        if (fShowTime > 0)
            yield return new WaitForSeconds(fShowTime);

        // Delay최대한 없이 시작.
        ChangeStateAIControllers(AIController.State.MoveNextArea);

        cameraMover.speed = 1;
        cameraMover.NextIndex = 1;

        yield return new WaitForSeconds(1f);

        OpenBattleUI();

        while (true)
        {
            if (cameraMover.IsReachedTarget(currentArea) && CheckStateAIControllers(AIController.State.Wait, false))
            {
                Singleton<UnitInfoHUDManager>.instance.isHidden = bSaveHidden;
                battleState = BattleState.BattleReady;
                break;
            }

            yield return new WaitForSeconds(0.1f);
        }

        SetActiveCurrentTrigger();
    }

    protected override IEnumerator BattleReady()
    {
        cameraMover.enableDrag = true;

        // delay를 최소화한다.
        yield return new WaitForSeconds(0.2f);

        ChangeStateAIControllers(AIController.State.Ready);

        battleState = BattleState.BattleBegin;
    }

    protected override IEnumerator BattleBegin()
    {
        cameraMover.enableDrag = true;
        areaClearType = AreaClearType.None;

        BattleBeginStartTime = Time.time;   //전투 시작한 타임 받아오기

        if (BattleStartTime <= 0)
            BattleStartTime = Time.time;

        for(int i = 0; i < CurrentAreaUnits.Count ; ++i)
        {
            for (int j = 0; j < CurrentAreaUnits[i].Buffer.Count; j++)
            {
                CurrentAreaUnits[i].Buffer[j].StartBattleState(BattleState.BattleBegin);
            }
        }

        while (true)
        {
            areaClearType = CheckAliveUnits();

            if (areaClearType != AreaClearType.None)
                break;
            
            fReaminBattleTime = BattleTime - (Time.time - BattleBeginStartTime);

            if(fReaminBattleTime <= 0)
            {
                areaClearType = AreaClearType.Fail;
                break;
            }

            UpdateCurrentAreaUnits();
            yield return new WaitForSeconds(0.1f);
        }

        TotalRealBattleTime += Time.time - BattleBeginStartTime;    //Flow를 위해 정확한 전투시간을 알려준다.
        BattleBeginStartTime = 0;   //전투 종료했으니 전투 시간은없다.

        battleState = BattleState.BattleEnd;
        cameraMover.enableDrag = false;
    }

    protected override IEnumerator BattleEnd()
    {
        // 내 유닛이 멈출때쯤 Resultwindow까지 넘어가는 딜레이 시간을 갖는다.
        while (CheckStateAIControllers(AIController.State.Wait, false) == false)
        {
            ChangeStateAIControllers(AIController.State.Wait);
            yield return new WaitForSeconds(0.5f);
        }

        if (areaClearType == AreaClearType.Clear)
        {
            battleState = BattleState.BattleExit;
        }
        else
        {
            battleState = BattleState.BattleExit;
        }

        CloseBattleUI();
    }

    protected override void ApplyUnitGlobalBuff()
    {
    }

    protected override void SetLastDiedEnemy(Unit ut)
    {
        base.SetLastDiedEnemy(ut);

        if (ut.isSummon)
            return;

        //아군이면 드랍 템 계산하지 않는다.
        if (ut.GetRealTeamIndex() == 0)
            return;

        if (ut.iDiedCount != 1)
            return;

        // 보상 아이템 ID 추출
        int arenaItemID = Singleton<AccountInfo>.instance.BattleGain.GetArenaItem();

        if (arenaItemID == 0)
            return;

        ut.heroInfo.AddDeadDropItem(arenaItemID);
    }

    #region UI
    protected virtual void CreateBattleUI()
    {
        GameObject baseObj = (GameObject)GameObject.Instantiate(Singleton<ResourceManager>.instance.GetBattleRoot_ArenaPrefab());
        Transform tr = baseObj.transform;
        tr.localPosition = Vector3.zero;
        tr.localRotation = Quaternion.identity;
        tr.localScale = Vector3.one;

        BattleUI_Arena = baseObj.GetComponent<UIBattleMain_Arena>();
        BattleUI_Arena.Init();
        BattleUI_Arena.CloseUI();
    }

    protected virtual void OpenBattleUI()
    {
        BattleUI_Arena.OpenUI();
    }

    protected virtual void CloseBattleUI()
    {
        BattleUI_Arena.ClearBattleUI();
    }

    protected virtual void EndBattleUI(int iMultiKill, int iTotalKill, bool bVictory, int iDiedCount, long[] heroSeqs)
    {
        BattleUI_Arena.OpenResultWindow(iMultiKill, iTotalKill, bVictory, iDiedCount, heroSeqs);
    }
    #endregion
}
