/*
 * Sorts the account's heroes into genie candidates and material heroes for a wish operation, then
 * lets the caller pick a genie and a target. LoadHeroItems skips DeathKnight creatures.
 * Wishcharacter creatures that meet any DicGenieWishItem grade and level requirement become
 * genies. Other heroes at grade 6, level 60 and awakening 3 whose birth grade has a table row
 * become materials. The first DoSelectTargetHero call sets the genie and builds the target list
 * from materials it can reach, and later calls set the target. ReqWish needs genie, target and
 * wish index, sends them, and on success reloads everything and raises OnWishCompleted.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Rows of DicGenieWishItem, looked up there by birth grade, giving the minimum genie grade and
/// level for that birth grade; iItemIndex is not read in this file.
/// </summary>
public class ResGenieWishItem
{
    public int iHeroBirthGrade;
    public int iGenieHeroGrade;
    public int iGenieHeroLevel;
    public int iItemIndex;
}

public class Lab_ResearchWishCtrl : SingletonTemplate<Lab_ResearchWishCtrl>
{
    private const int iMaxHeroGrade = 6;
    private const int iMaxHeroAwaken = 3;
    private const int iMaxHeroLevel = 60;

    public HeroInfo mGenieHero
    {
        get;
        private set;
    }

    public int iGenieHeroIndex
    {
        get;
        private set;
    }

    public HeroInfo mTargetHero
    {
        get;
        private set;
    }

    public int iWishHeroIndex
    {
        get;
        private set;
    }

    public HeroInfo mResultHero
    {
        get;
        private set;
    }

    public List<HeroInfo> mGenieHeroList
    {
        get
        {
            return ListGenieHero;
        }
    }


    public List<HeroInfo> mTargetHeroList
    {
        get
        {
            return (ListTargetHero);
        }
    }

    public bool IsEnableWish
    {
        get
        {
            if (mGenieHero == null)
                return false;
            return true;
        }
    }

    public EmptyDelegate OnWishCompleted;

    // memeber

    private List<HeroInfo> ListGenieHero = new List<HeroInfo>();
    private List<HeroInfo> ListMaterialHero = new List<HeroInfo>();
    private List<HeroInfo> ListTargetHero = new List<HeroInfo>();

    public void Reset()
    {
        ListTargetHero.Clear();
        ListMaterialHero.Clear();
        ListGenieHero.Clear();

        mGenieHero = null;
        mTargetHero = null;

        iWishHeroIndex = 0;
        iGenieHeroIndex = 0;
    }

    /// <summary>
    /// Returns true as soon as any row is met: the hero's grade is above the row's grade, or equal
    /// to it with level at least the row's level. For example, row (5, 30) passes a grade 6 hero
    /// but fails grade 5 level 29.
    /// </summary>
    private bool CheckMaterialGenie(HeroInfo InHeroInfo, ResCreature rc)
    {
        if (rc.Type == ResCreature.eType.Wishcharacter)
        {
            foreach (KeyValuePair<int, ResGenieWishItem> iter1 in NetDataManager.DicGenieWishItem)
            {
                if (iter1.Value.iGenieHeroGrade < InHeroInfo.grade)
                {
                    return true;
                }
                else if (iter1.Value.iGenieHeroGrade == InHeroInfo.grade)
                {
                    if (iter1.Value.iGenieHeroLevel <= InHeroInfo.level)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// All three caps must be reached, and the hero's birth grade must also have a table row.
    /// </summary>
    private bool CheckMaterialHero(HeroInfo InHeroInfo)
    {
        if (InHeroInfo.grade >= iMaxHeroGrade && InHeroInfo.level >= iMaxHeroLevel && InHeroInfo.awakening >= iMaxHeroAwaken)
        {
            int iBirthGrade = HeroInfo.GetHeroBirthGrade(InHeroInfo.heroIndex);
            if (NetDataManager.DicGenieWishItem.ContainsKey(iBirthGrade) == true)
            {
                return true;
            }
        }

        return false;
    }

    public void LoadHeroItems()
    {
        ListGenieHero.Clear();
        ListMaterialHero.Clear();
        ListTargetHero.Clear();

        mGenieHero = null;
        mTargetHero = null;

        var iter = Singleton<AccountInfo>.instance.GetHeroDatasCheckTutorial().GetEnumerator();
        while (iter.MoveNext() == true)
        {
            ResCreature tempResCreature = Singleton<ResourceManager>.instance.GetResCreature(iter.Current.Value.heroIndex);

            if (tempResCreature.Type == ResCreature.eType.DeathKnight)
                continue;

            // The genie check runs first, so a hero that qualifies for both lists lands only among
            // the genies.
            if (CheckMaterialGenie(iter.Current.Value, tempResCreature) == true)
            {
                ListGenieHero.Add(iter.Current.Value);
                continue;
            }

            if (CheckMaterialHero(iter.Current.Value) == true)
            {
                ListMaterialHero.Add(iter.Current.Value);
                continue;
            }
        }

        // Genies are sorted by grade and then reversed, while materials keep the compare order.
        // The target list stays empty until a genie is selected.
        if (ListGenieHero.Count > 0 || ListMaterialHero.Count > 0)
        {
            ListGenieHero.Sort(HeroInfo.CompareGradeFunc);
            ListGenieHero.Reverse();
            ListMaterialHero.Sort(HeroInfo.CompareGradeFunc);
        }
    }

    /// <summary>
    /// Finds the highest birth grade whose row the genie satisfies, then keeps materials at or
    /// below it. For example, rows birth 3 (5, 1) and birth 4 (6, 1) with a grade 5 level 40 genie
    /// give 3. If no row is met the maximum stays int.MinValue and no target is added.
    /// </summary>
    private void UpdateTargetHeroList()
    {
        ListTargetHero.Clear();

        int iMaxBirthGrade = int.MinValue;

        var iter = NetDataManager.DicGenieWishItem.GetEnumerator();
        while (iter.MoveNext() == true)
        {
            if (iter.Current.Value.iGenieHeroGrade > mGenieHero.grade)
            {
                continue;
            }

            if (iter.Current.Value.iGenieHeroGrade == mGenieHero.grade)
            {
                if (iter.Current.Value.iGenieHeroLevel > mGenieHero.level)
                {
                    continue;
                }
            }

            iMaxBirthGrade = Mathf.Max(iMaxBirthGrade, iter.Current.Value.iHeroBirthGrade);
        }


        for (int i = 0; i < ListMaterialHero.Count; i++)
        {
            int iBirthGrade = HeroInfo.GetHeroBirthGrade(ListMaterialHero[i].heroIndex);

            if (iMaxBirthGrade >= iBirthGrade)
            {
                ListTargetHero.Add(ListMaterialHero[i]);
            }
        }

        ListTargetHero.Sort(HeroInfo.CompareHeroBirthGradeFunc);
    }

    public bool CheckBetterGenieHero()
    {
        if (mGenieHero == null)
        {
            return false;
        }

        // This reads mTargetHero, so a target must already be chosen. The comparisons are strict,
        // unlike CheckMaterialGenie's level check, so a genie exactly at the row's grade and level
        // returns false.
        int iBirthGrade = HeroInfo.GetHeroBirthGrade(mTargetHero.heroIndex);
        if (NetDataManager.DicGenieWishItem.ContainsKey(iBirthGrade) == true)
        {
            ResGenieWishItem iItem = NetDataManager.DicGenieWishItem[iBirthGrade];
            if (mGenieHero.grade > iItem.iGenieHeroGrade)
                return true;
            if (mGenieHero.grade == iItem.iGenieHeroGrade && mGenieHero.level > iItem.iGenieHeroLevel)
                return true;
        }

        return false;
    }

    /// <summary>
    /// The first call sets the genie and builds targets only when IsHoldHero is false. Later calls
    /// only replace the target, and only Reset or LoadHeroItems clear the genie.
    /// </summary>
    public void DoSelectTargetHero(HeroInfo InHeroInfo)
    {
        if (mGenieHero == null)
        {
            mGenieHero = InHeroInfo;
            if (mGenieHero.IsHoldHero == false)
            {
                UpdateTargetHeroList();
            }
        }
        else
        {
            mTargetHero = InHeroInfo;
        }
    }

    public void DoWishHeroIndex(int InHeroIndex)
    {
        iWishHeroIndex = InHeroIndex;
    }

    public void DoResultHero(HeroInfo InHeroInfo)
    {
        mResultHero = InHeroInfo;
    }

    public void Destroy()
    {
        ListTargetHero.Clear();
        ListTargetHero = null;
    }

    public void ReqWish()
    {
        // A wish index of 0 counts as no wish chosen.
        if (mGenieHero == null || mTargetHero == null || iWishHeroIndex == 0)
        {
            return;
        }

        // The tutorial takes its result hero from the tutorial manager and runs the success ack
        // locally.
        if (TutorialManager.isTutorial)
        {
            DoResultHero(Singleton<TutorialManager>.instance.GetLabWishDummyHero(iWishHeroIndex));
            NetAck_Wish(ErrorCode.SUCCESS);
            return;
        }

        Network_HeroCompose reqPacket = (Network_HeroCompose)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_HERO_COMPOSE, NetAck_Wish, 0.0f);
        reqPacket.Send(mTargetHero.uid, mGenieHero.uid, iWishHeroIndex);
    }

    void NetAck_Wish(ErrorCode Code)
    {
        if (Code == ErrorCode.SUCCESS)
        {
            // Reloading clears the genie, target and lists, so selection starts over; mResultHero
            // and iWishHeroIndex are kept.
            LoadHeroItems();

            if (OnWishCompleted != null)
            {
                OnWishCompleted();
            }
        }
    }
}
