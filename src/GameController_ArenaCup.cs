/*
 * Runs the cup version of the arena battle, where party slots 5 and up hold reserve heroes.
 * Reserves are created with full mana at the melee or ranged reserve spawn point but are not
 * spawned, and they stay out of the current-area list. When a non-summon hero dies,
 * SetLastDiedEnemy brings in the first unspawned unit of that hero's team, applies the ban debuff
 * to it and wakes units that are waiting so they look for targets again. The alive counts treat
 * unspawned reserves as alive, so a team is only out once every member has spawned and died.
 */
using System;
using UnityEngine;
using Utility;

/// <summary>
/// 투기장에서 사용되는 GameController
/// Cup arena controller: party slots 5 and up are reserves that are created hidden and stepped
/// in one at a time when a hero of the same team dies.
/// </summary>
public class GameController_ArenaCup : GameController_Arena
{
    /// <summary>
    /// All four UI hooks (create, open, close and result window) are overridden to use this field,
    /// so the cup UI root replaces the arena one for the whole battle.
    /// </summary>
    private UIBattleMain_ArenaCup BattleUI_ArenaCup;

    /// <summary>
    /// These slot numbers are passed to FindPlayerStartPoint in place of the hero's own slot when
    /// placing a reserve: melee reserves wait at slot 5's point and ranged reserves at slot 6's,
    /// for either team.
    /// </summary>
    const int iRangedUnitSpawnIndex = 6;
    const int iMeleeUnitSpawnIndex = 5;

    //투기장 컵에서는 추가 버프가 필요하다.
    protected readonly int iArenaBanSkillIndex = 900005;          //버프:아군:밴 캐릭터아군0, CPU
    /// <summary>
    /// Both ids are filled by GetThisWeekBanPick in SetupMyUnits. SetBanHeroDebuff and
    /// CreateBattleUI read them as they are at the moment of the call.
    /// </summary>
    private int ban_1;                  // upgradeid로 들어온다.
    private int ban_2;                  // upgradeid로 들어온다.

    protected override void Init()
    {
        base.Init();

        // 컵에서는 5, 6이스폰 노드가 버프가 꺼진걸로 사라져 버린다. 소환해 놓고 꺼줘서. 미리 풀링해놓으면 두번째 이상부터는 문제 없다.
        Singleton<EffectPool>.instance.ForcePrecache(EffectPool.EffectPoolIndex.BuffMarkCupArena, 2);
    }

    /// <summary>
    /// The ban picks are loaded here before any hero is created, so the SetBanHeroDebuff calls in
    /// this loop compare against this week's ids. SetupEnemies reads the same fields without
    /// loading them.
    /// </summary>
    protected override void SetupMyUnits()
    {
        // 기획서: 밴픽시스템은 양쪽팀에 기본 적용되지만 컵에서만 500단계 클리어 조건이 붙습니다.
        //          로컬셋업인건 알고있지만 그냥 이쪽에서 처리합니다.
        Singleton<AccountInfo>.instance.ArenaCup.GetThisWeekBanPick(out ban_1, out ban_2);



        // Receives the first front-line hero and is replaced by the leader if the leader is on the
        // front line. Reserves are never chosen, so the VS screen model and the arena buff's
        // caster are always units present at the start.
        Unit BackUnit = null;

        for (int i = 0; i < Singleton<AccountInfo>.instance.PartyManager.party.GetSlotCount(); ++i)
        {
            long herouid = Singleton<AccountInfo>.instance.PartyManager.party.GetPartySlotUID(i);

            // An empty slot has a uid of zero or less and is skipped, but i still advances, so
            // names and start points stay tied to the real slot number.
            if (herouid <= 0)
                continue;

            // 비적용시 후퇴스폰(5번 6번) 노드 사용
            bool bBackSpawnNode = i >= 5;

            //spawn
            GameObject baseObj = (GameObject)GameObject.Instantiate(UnitPrefab);
            baseObj.name = string.Format(MyUnitNameFormat, i);
            Unit ut = baseObj.AddComponent<Unit>();
            HeroInfo info = Singleton<AccountInfo>.instance.Heroes[herouid];
            // 이부분 들어가면서 버프가 적용되서 스폰시 풀라운드가 되버린다.
            SpawnDataNonEncrypt spawnData = new SpawnDataNonEncrypt();
            spawnData.AreaIndex = 0;
            spawnData.Wave = 0;
            spawnData.SpawnTime = 0;
            spawnData.SpawnPointIndex = FindPlayerStartPoint(0, i).Index;

            ut.Create(this, info, 0, spawnData);

            // The reserve point can only be chosen after Create, because it depends on
            // ut.isMeleeType. ChangeSpawnPoint moves the unit off its slot-based point. The next
            // line then sets front-line heroes to 0 mana and reserves to their maximum mana.
            if (bBackSpawnNode)
            {
                // 원거리 병사인지 근접 병사인지 판별.
                if (ut.isMeleeType)
                    spawnData.SpawnPointIndex = FindPlayerStartPoint(0, iMeleeUnitSpawnIndex).Index;   
                else
                    spawnData.SpawnPointIndex = FindPlayerStartPoint(0, iRangedUnitSpawnIndex).Index;

                ut.ChangeSpawnPoint(spawnData);
            }

            // [동작] 비적용시 마나 0으로 초기화. 적용시 밴픽으로 마나가 듬뿍 줘짐.
            ut.SetMana(!bBackSpawnNode ? 0 : ut.GetMaxMana());

            ut.area = currentArea;

            ut.delegate_TakeDamage += UIBattleMain_ArenaCup.UnitTakeDamage;

            AddUnit(ut);
            // Reserves get AddUnit and MyUnit but are kept out of the current-area list until
            // SetLastDiedEnemy adds them. The inherited BattleBegin therefore does not start their
            // buffs, because it only walks CurrentAreaUnits.
            if (!bBackSpawnNode)
                AddCurrentAreaUnit(ut);

            // Reserves have to stay in MyUnit so the alive count, Exit's hero list and the reserve
            // search can find them. Those three places tell a reserve apart by isSpawn being
            // false.
            MyUnit.Add(ut);
            // 비적용시 스폰되지않음.
            ut.Spawn(!bBackSpawnNode);

            // 비적용시 밴효과 사용하지 않는다. 
            if (!bBackSpawnNode)
                SetBanHeroDebuff(ut);

            // 비적용시 2차 스폰시 타겟이되지 않도록한다.
            if (!bBackSpawnNode)
            {
                // For example, with front-line heroes in slots 0 to 4 and the leader in slot 3,
                // BackUnit is set to slot 0 and then to slot 3. A leader placed in a reserve slot
                // does not count.
                if (BackUnit == null || info.uid == Singleton<AccountInfo>.instance.PartyManager.party.GetLeaderHeroUID())
                    BackUnit = ut;
            }
        }

        // My team only gets the shared arena buff. SetupEnemies additionally gives the enemy the
        // defense-advantage skill.
        if (BackUnit != null)
        {
            UIArenaVS.instance.SetLeftModel(BackUnit.model);
            //내유닛이 켜질시 버프를 걸어준다.
            ResSkill resSkill = Singleton<ResourceManager>.instance.GetResSkill(iArenaSkillIndex);

            GameObject bufSpawner = new GameObject(Utility.Game.AppendString(Skill.name, (resSkill.Index).ToString()));
            Skill sk = bufSpawner.AddComponent(System.Type.GetType(resSkill.ClassName)) as Skill;
            sk.Init(resSkill, Skill.ESkillType.Hero, string.Empty, BackUnit, this, 1f);
            sk.SetAutoAI(true);
        }
    }

    /// <summary>
    /// Works like SetupMyUnits for team 1, using the enemy party's HeroSeq, its leader and the team
    /// 1 spawn points. Ban debuffs here use whatever ban_1 and ban_2 hold when this runs.
    /// </summary>
    protected override void SetupEnemies()
    {
        Unit BackUnit = null;

        for (int i = 0; i < Singleton<AccountInfo>.instance.EnemyParty.iMaxPartyCount; ++i)
        {
            long herouid = Singleton<AccountInfo>.instance.EnemyParty.HeroSeq[i];

            if (herouid <= 0)
                continue;

            // Uses the same slot-5 threshold as my team, so a reserve's placement, mana and
            // delayed spawn follow the same rules on both sides.
            bool bBackSpawnNode = i >= 5;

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

            if (bBackSpawnNode)
            {
                if (ut.isMeleeType)
                    spawnData.SpawnPointIndex = FindPlayerStartPoint(1, iMeleeUnitSpawnIndex).Index;
                else
                    spawnData.SpawnPointIndex = FindPlayerStartPoint(1, iRangedUnitSpawnIndex).Index;

                ut.ChangeSpawnPoint(spawnData);
            }

            // [동작] 비적용시 마나 0으로 초기화. 적용시 밴픽으로 마나가 듬뿍 줘짐.
            ut.SetMana(!bBackSpawnNode ? 0 : ut.GetMaxMana());

            ut.area = currentArea;

            ut.delegate_TakeDamage += UIBattleMain_ArenaCup.UnitTakeDamage;
            // Only enemy units feed the multi-kill message, as in the base arena controller.
            ut.delegate_TakeDamage += MultiKillMessage.instance.UnitTakeDamage;

            AddUnit(ut);

            if (!bBackSpawnNode)
                AddCurrentAreaUnit(ut);

            EnemyHeros.Add(ut);
            ut.Spawn(!bBackSpawnNode);

            // 비적용시 밴효과 사용하지 않는다. 
            if (!bBackSpawnNode)
                SetBanHeroDebuff(ut);

            // 비적용시 2차 스폰시 타겟이되지 않도록한다.
            if (!bBackSpawnNode)
            {
                if (BackUnit == null || info.uid == Singleton<AccountInfo>.instance.EnemyParty.lLeaderHeroSeq)
                    BackUnit = ut;
            }
        }

        // Both buffs below are cast with BackUnit as their owner: first the shared arena skill,
        // then the defense-advantage skill.
        if (BackUnit != null)
        {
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

        }
    }

    /// <summary>
    /// Summons return before base runs, so their deaths neither drop items nor call in a reserve.
    /// The inherited arena logic then drops an item only for a non-summon enemy on its first death.
    /// A reserve is searched in the dead unit's own team list, which is in slot order. For example,
    /// if an enemy in slot 2 dies while reserves sit in slots 5 and 7, slot 5 enters now and slot 7
    /// enters at the next death.
    /// </summary>
    protected override void SetLastDiedEnemy(Unit ut)
    {
        if (ut.isSummon)
            return;

        // 드랍쪽 처리
        base.SetLastDiedEnemy(ut);


        // 새로운 병사를 스폰시킨다.
        Unit spawningUnit = null;

        // 내 병사가 죽었다면
        if (ut.GetRealTeamIndex() == 0)
        {
            for (int i = 0; i < MyUnit.Count; ++i)
            {
                Unit unit = MyUnit[i];

                if (unit.isSpawn)
                    continue;

                spawningUnit = unit;
                break;
            }
        }
        // 적병이 죽었다면.
        else
        {
            for (int i = 0; i < EnemyHeros.Count; ++i)
            {
                Unit unit = EnemyHeros[i];

                if (unit.isSpawn)
                    continue;

                spawningUnit = unit;
                break;
            }
        }

        // When the team has no unspawned unit left, the death only counts toward the alive check.
        if (spawningUnit == null)
            return;

        // 병사 스폰!
        spawningUnit.Spawn(true);

        // 적용 스폰시 밴효과 사용 
        SetBanHeroDebuff(spawningUnit);

        // The unit is put into Ready and then added to the current area, so the battle loop and
        // target searches start including it.
        spawningUnit.ChangeAIState(AIController.State.Ready, true);

        AddCurrentAreaUnit(spawningUnit);

        spawningUnit.CheckPenetrateAndMove();

        // 추가되었는데 이펙트 넣기.
        Effect effect = Singleton<EffectPool>.instance.GetEffect(EffectPool.EffectPoolIndex.BuffMarkCupArena, null, false, false, true, 0, 0);
        // The pool entry comes from the two BuffMarkCupArena instances that Init prewarms.
        effect.PlayEffect(spawningUnit.tr.position);

        // 추가된 경우 scan을 넣어주어야됨.
        for(int i = 0; i < GameController.GC.GetCurrentAreaUnitNum(); ++i)
        {
            // Units left in Wait would otherwise not notice the newcomer. Switching them to
            // FindTarget makes them scan again.
            Unit checkUnit = GameController.GC.GetCurrentAreaUnit(i);
            if(checkUnit.GetAIState() == AIController.State.Wait)
            {
                checkUnit.ChangeAIState(AIController.State.FindTarget, false);
            }
        }
    }

    /// <summary>
    /// Does nothing unless ArenaCupDatas reports the ban system as applied. Each call creates a new
    /// skill object, so it is called once per unit as it enters: front-line heroes during setup and
    /// reserves in SetLastDiedEnemy.
    /// </summary>
    private void SetBanHeroDebuff(Unit ut)
    {
        // 적용상태라면 클리어(500단계)를 하였어야한다. 밴픽 적용.
        if (!Singleton<ArenaCupDatas>.instance.IsApplyBanSystem())
            return;

        if (ut.res_Creature.UpgradeID == ban_1 || ut.res_Creature.UpgradeID == ban_2)
        {
            //유닛에게 버프효과를 준다.
            ResSkill resSkill = Singleton<ResourceManager>.instance.GetResSkill(iArenaBanSkillIndex);
            GameObject bufSpawner = new GameObject(Utility.Game.AppendString(Skill.name, (resSkill.Index).ToString()));
            Skill sk = bufSpawner.AddComponent(System.Type.GetType(resSkill.ClassName)) as Skill;
            sk.Init(resSkill, Skill.ESkillType.Hero, string.Empty, ut, this, 1f);
            sk.SetAutoAI(true);
        }
    }

    /// <summary>
    /// An unspawned reserve counts as alive. A spawned unit counts while it is not dead or has
    /// never died. With 3 front-line heroes and 1 reserve, the count stays above 0 until the
    /// reserve has entered and all 4 have died.
    /// </summary>
    protected override int GetAliveMyUnitNum()
    {
        int count = 0;
        for (int i = 0; i < MyUnit.Count; ++i)
        {
            if (!MyUnit[i].isSpawn)
            {
                ++count;
            }
            else if (!MyUnit[i].isDied || MyUnit[i].iDiedCount == 0)
            {
                ++count;
            }
        }
        return count;
    }

    /// <summary>
    /// Same rule as GetAliveMyUnitNum, applied to EnemyHeros.
    /// </summary>
    protected override int GetAliveEnemyNum()
    {
        int count = 0;
        for (int i = 0; i < EnemyHeros.Count; ++i)
        {
            if (!EnemyHeros[i].isSpawn)
            {
                ++count;
            }
            else if (!EnemyHeros[i].isDied || EnemyHeros[i].iDiedCount == 0)
            {
                ++count;
            }
        }
        return count;
    }

    #region UI
    /// <summary>
    /// The ban ids are handed to the UI here, so the values the UI shows are those set when this
    /// method runs.
    /// </summary>
    protected override void CreateBattleUI()
    {
        GameObject baseObj = (GameObject)GameObject.Instantiate(Singleton<ResourceManager>.instance.GetBattleRoot_ArenaCupPrefab());
        Transform tr = baseObj.transform;
        tr.localPosition = Vector3.zero;
        tr.localRotation = Quaternion.identity;
        tr.localScale = Vector3.one;

        BattleUI_ArenaCup = baseObj.GetComponent<UIBattleMain_ArenaCup>();
        BattleUI_ArenaCup.Init();
        BattleUI_ArenaCup.SetBanHeroUI(ban_1, ban_2);
        BattleUI_ArenaCup.CloseUI();
    }

    protected override void OpenBattleUI()
    {
        BattleUI_ArenaCup.OpenUI();
    }

    protected override void CloseBattleUI()
    {
        BattleUI_ArenaCup.ClearBattleUI();
    }

    protected override void EndBattleUI(int iMultiKill, int iTotalKill, bool bVictory, int iDiedCount, long[] heroSeqs)
    {
        BattleUI_ArenaCup.OpenResultWindow(iMultiKill, iTotalKill, bVictory, iDiedCount, heroSeqs);
    }
    #endregion

    /// <summary>
    /// Unlike the base arena Exit, the death count always covers my own units, even on defeat. A
    /// unit counts only if it is dead and has died at least once. heroSeqs includes reserves that
    /// never entered.
    /// </summary>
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

            //투기장 컵에서는 여러번 죽을수있으니 처리수정.
            if (MyUnit[i].isDied && MyUnit[i].iDiedCount > 0)
                ++iDiedCount;
        }

        bool bVictory = (areaClearType == AreaClearType.Clear);

        EndBattleUI(maxMultiKill, iTotalKillCount, bVictory, iDiedCount, heroSeqs);

        Singleton<AccountInfo>.instance.BattleGain.ClearAll();

        AlarmManager.instance.BattleEnd();
    }
}
