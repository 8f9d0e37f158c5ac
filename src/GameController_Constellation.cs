/*
 * Runs the constellation dungeon. Init prewarms hit effects and places a map effect chosen from
 * the map's continent. After enemy setup, TowerA and TowerB are found by creature type. The area
 * is cleared when the boss dies, which also kills remaining enemies, or when no enemies are alive,
 * and it fails when no allies are alive. In the last area, FindBestTarget gives each of my units a
 * one-time priority target (the boss or a tower) picked by the player's setting, then defers to
 * the base search.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using ZenviFen;

/// <summary>
/// 별자리 알바 스테이지 던전 전용 GameController
/// </summary>
public class GameController_Constellation : GameController
{
    /// <summary>
    /// The asset path is this prefix followed by the constellation enum name.
    /// </summary>
    private static readonly string strMapConstellationEff = "FX_AwakenDG_FxSet_";

    private Unit TowerA;
    private Unit TowerB;
    /// <summary>
    /// Filled with my units in SetupMyUnits. Each unit is removed on its first target lookup in the
    /// final area.
    /// </summary>
    List<Unit> WaitPriorityTargetUnit = new List<Unit>();
    protected override void Init()
    {
        base.Init();

        // 각 몬스터 겹치는 순간 깜빡거리는거 방지.
        Singleton<EffectPool>.instance.ForcePrecache(EffectPool.EffectPoolIndex.HitEffect_Range, 1);
        Singleton<EffectPool>.instance.ForcePrecache(EffectPool.EffectPoolIndex.HitEffect_Normal, 1);
        Singleton<EffectPool>.instance.ForcePrecache(EffectPool.EffectPoolIndex.HitEffect_Regeneration, 2);

        // 던전 별자리 이펙트 찾아서 설치
        AttachMapConstellationEffect();
    }

    // 던전 별자리 이펙트 찾아서 설치
    private void AttachMapConstellationEffect()
    {
        ResMap resMap = Singleton<ResourceManager>.instance.GetResMap(SceneController.MapInfo.Index);
        if (resMap == null)
            return;

        // The map's Continent is read as a constellation value. None, Max and anything outside
        // that range are rejected, so no effect is placed.
        ResCreature.eConstellation eConstellation = (ResCreature.eConstellation)resMap.Continent;
        if(eConstellation <= ResCreature.eConstellation.None || eConstellation >= ResCreature.eConstellation.Max)
            return;

        string strPath = strMapConstellationEff + eConstellation;
        GameObject go = ResourceManager.LoadData<GameObject>(AssetBundleNames.Effect, strPath);
        if (go == null)
            return;

        Instantiate(go, Vector3.zero, Quaternion.identity);
    }

    protected override void SetupMyUnits()
    {
        base.SetupMyUnits();

        WaitPriorityTargetUnit.Clear();
        WaitPriorityTargetUnit.AddRange(MyUnit);
    }

    protected override void SetupEnemies()
    {
        base.SetupEnemies();

        //해당 타워들 초기화
        for (int i = 0; i < ListUnit.Count; ++i)
        {
            Unit unit = ListUnit[i];

            switch (unit.res_Creature.Type)
            {
                case ResCreature.eType.TowerA:
                    TowerA = unit;
                    break;
                case ResCreature.eType.TowerB:
                    TowerB = unit;
                    break;
            }
        }
    }
    
    /// <summary>
    /// 보스 몬스터가 죽었을 때와, 살았을 때의 판정 다름.
    /// </summary>
    /// <returns></returns>
    protected override AreaClearType CheckAliveUnits()
    {
        // 보스 몬스터가 죽었으면 무조건 몬스터 다 죽임[Clear]
        if (unitBoss != null && unitBoss.isDied)
        {
            // Each spawned, living unit not on team 0 is killed, so no enemies remain after a boss
            // kill.
            for (int i = 0; i < GetCurrentAreaUnitNum(); ++i)
            {
                Unit ut = GetCurrentAreaUnit(i);
                if (ut.GetTeamIndex() != 0 && !ut.isDied && ut.isSpawn)
                    ut.Died();
            }

            return AreaClearType.Clear;
        }

        // 보스몬스터 살아있는지 체크.
        if (GetAliveEnemyNum() == 0)
        {
            return AreaClearType.Clear;
        }
        
        if (GetAliveMyUnitNum() == 0)
        {
            return AreaClearType.Fail;
        }
        
        return AreaClearType.None;
    }

    protected override void SetLastDiedEnemy(Unit ut)
    {
        // The base drop handling is not called, and the boss is always recorded regardless of
        // which unit died.
        LastDiedEnemy = unitBoss;
    }

    // 라운드 3일 경우 단축키 몬스터 타게팅 체크.
    public override Unit FindBestTarget(Unit ut)
    {
        Unit TargetUnit = null;

        if (PlayerController.pc != null)
        {
            if (CurrentArea == MaxArea &&
                WaitPriorityTargetUnit.Count > 0 &&
                PlayerController.CheckAutoSkillFlag(PlayerController.pc.AutoSkillFlag, PlayerController.eAutoSkill.PRIORITY_TARGET_ON))
            {
                // Remove returns true only the first time a unit asks, so each unit gets at most
                // one priority pick. Later calls, unmatched settings or a missing tower or boss
                // fall through to the base search.
                bool bRemove = WaitPriorityTargetUnit.Remove(ut);

                if (bRemove)
                {
                    PlayerController.eAutoSkill eTargetSkill = PlayerController.pc.GetPriority_Constellation();

                    //3라운드 보스 타겟팅 판정.
                    switch (eTargetSkill)
                    {
                        case PlayerController.eAutoSkill.PRIORITY_TARGET_BOSS:
                            TargetUnit = unitBoss;
                            break;

                        case PlayerController.eAutoSkill.PRIORITY_TARGET_LEFT_TOWER:
                            TargetUnit = TowerA;
                            break;

                        case PlayerController.eAutoSkill.PRIORITY_TARGET_RIGHT_TOWER:
                            TargetUnit = TowerB;
                            break;
                    }
                }
            }
        }

        if (TargetUnit == null)
            TargetUnit = base.FindBestTarget(ut);

        return TargetUnit;
    }
}
