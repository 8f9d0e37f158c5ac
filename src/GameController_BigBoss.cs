/*
 * Runs the large-scale battle. SetupFriends creates the party's friend heroes as Unit_FakeMine
 * units at half their maximum mana, adds them to MyUnit but not to the current area, and then
 * clears the friend list. Exit counts deaths across all of MyUnit, fake units included, but passes
 * only real heroes' uids to the result window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility;

/// <summary>
/// 대규모전쟁에서 사용되는 GameController
/// </summary>
public class GameController_BigBoss : GameController
{
    /// <summary>
    /// Each friend's slotNum sets both its object name and its start point. Because
    /// PartyFriendClear empties the list afterwards, a second call creates no units until the list
    /// is refilled.
    /// </summary>
    protected override void SetupFriends()
    {
        // 스킬에서 회복을 위해 가짜 아군 유닛을 마련해준다.
        for (int i = 0; i < Singleton<AccountInfo>.instance.PartyManager.party.PartyFriend.Count; ++i)
        {
            GameObject baseObj = (GameObject)GameObject.Instantiate(UnitPrefab);
            baseObj.name = string.Format(MyUnitNameFormat_Fake, Singleton<AccountInfo>.instance.PartyManager.party.PartyFriend[i].slotNum);
            Unit_FakeMine ut = baseObj.AddComponent<Unit_FakeMine>();

            HeroInfo info = Singleton<AccountInfo>.instance.PartyManager.party.PartyFriend[i].hInfo;

            SpawnDataNonEncrypt spawnData = new SpawnDataNonEncrypt();
            spawnData.AreaIndex = 0;
            spawnData.Wave = 0;
            spawnData.SpawnTime = 0;
            spawnData.SpawnPointIndex = FindPlayerStartPoint(0, Singleton<AccountInfo>.instance.PartyManager.party.PartyFriend[i].slotNum).Index;

            ut.Create(this, info, 0, spawnData);

            // 버프에의해 체력 마나가 재조정됨
            ut.SetMana(ut.GetMaxMana() * 0.5f);

            // Only AddUnit and MyUnit are used here; the fake unit is never added to the
            // current-area list.
            AddUnit(ut);

            MyUnit.Add(ut);
            ut.Spawn(true);
        }

        Singleton<AccountInfo>.instance.PartyManager.PartyFriendClear();

    }

    public override void Exit()
    {
        Singleton<MusicManager>.instance.StopAllMusic(1.0f);
        PlayerController.SelectedUnit = null;

        int iDiedCount = 0;

        List<Unit> HeroList = new List<Unit>();

        //결과창을 조작하는 곳
        for (int i = 0; i < MyUnit.Count; ++i)
        {
            Unit pUnit = MyUnit[i];

            if (pUnit.isDied)
                ++iDiedCount;

            // Fake units still add to iDiedCount above but are kept out of heroSeqs.
            if (pUnit.isFakeMine)
                continue;

            HeroList.Add(pUnit);
        }

        long[] heroSeqs = new long[HeroList.Count];	//flip card 에서 사용하는 hero seq
        for (int i = 0; i < HeroList.Count; ++i)
        {
            heroSeqs[i] = HeroList[i].heroInfo.uid;
        }

        ResMap resMap = SceneController.MapInfo;

        // Without MapInfo no result window opens, but the battle gains are still cleared and the
        // alarm is still notified.
        if (resMap != null)
            BattleUI.OpenResultWindow(resMap, clearArea, MaxArea, heroSeqs, iDiedCount);

        Singleton<AccountInfo>.instance.BattleGain.ClearAll();

        AlarmManager.instance.BattleEnd();
    }
}
