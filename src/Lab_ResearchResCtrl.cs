/*
 * Keeps one runtime entry per research definition in NetDataManager.ListResearchItem. Each entry
 * records a state, the keys staged or spent on it, the item count it will yield and its end time,
 * and moves through Ready, Research, GetItem and back to Ready. While an entry is Ready, keys are
 * staged on it in steps of CostKey, and the free key count is the account's GameKey minus every
 * key staged on Ready entries. The start, cancel and claim actions store the chosen entry in
 * mLastResourceItem. The matching ack callback changes that same entry, fires OnRefreshAllData,
 * recomputes the push notification time and clears it. ReqLoadData builds the list before
 * requesting, because AddResourceItem can only update entries that already exist.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Lab_ResearchResCtrl : SingletonTemplate<Lab_ResearchResCtrl>
{
    /// <summary>
    /// Pairs runtime state with its research definition (resResearchItem) and item definition
    /// (resItem). Both references must be set before the count, time or buff methods run, because
    /// those methods read them without checks.
    /// </summary>
    public class ResourceItem
    {
        public EState eCurState = EState.Ready;		// Current State
        public int iGetItemCount = 0;				// 연구에 의해 획득하는 아이템 개수
        public int iCostCount = 0;					// 연구에 필요한 게임키 수
        public System.DateTime dtEndTime =
            System.DateTime.MaxValue;				// 연구 끝나는 시간
        public ResReserachItem resResearchItem = null;
        public ResItem resItem = null;

        public ResourceItem()
        {
            eCurState = EState.Ready;
            dtEndTime = System.DateTime.MaxValue;
            iCostCount = 0;
            iGetItemCount = 0;
            resResearchItem = null;
            resItem = null;
        }

        /// <summary>
        /// Multiplies the number of whole CostKey units invested by the minutes per unit. For
        /// example, 30 keys with CostKey 10 and CostMinute 20 gives 3 * 20 = 60 minutes, and any
        /// partial unit is dropped by integer division.
        /// </summary>
        public int GetTotalMin()
        {
            return ((iCostCount / resResearchItem.CostKey) * resResearchItem.CostMinute);
        }

        public int GetRealItemCount()
        {
            int iRet = iGetItemCount;

            // The buff is only added for EXPDrug entries still in Ready, as a preview before
            // starting; once the research is running, the stored iGetItemCount is returned
            // unchanged.
            if ((resItem.Type == ResItem.eType.EXPDrug) && (eCurState == EState.Ready))
            {
                float fValue = Singleton<AccountInfo>.instance.GlobalBuff.GetBuffValue(ResGlobalBuff.eType.shop, ResGlobalBuff.eClass.Heroexp_up);

                // The bonus is rounded up. For example, 10 items with a buff value of 0.15 give 10
                // + ceil(1.5) = 12, and a buff value of 0 adds nothing.
                iRet += Mathf.CeilToInt(iGetItemCount * fValue);
            }

            return iRet;
        }

        /// <summary>
        /// For a Ready EXPDrug entry this asks the account whether it holds the buff now. For
        /// entries in any other state it infers the buff from the stored count being larger than
        /// the unbuffed yield.
        /// </summary>
        public bool IsApplyBuff()
        {
            if (resItem.Type == ResItem.eType.EXPDrug)
            {
                if(eCurState == EState.Ready)
                {
                    return Singleton<AccountInfo>.instance.GlobalBuff.IsAlreadyHave(ResGlobalBuff.eType.shop, ResGlobalBuff.eClass.Heroexp_up);
                }
                else
                {
                    if(iGetItemCount > 0)
                    {
                        // This is the yield without the buff. For example, 30 keys, CostKey 10 and
                        // GetCount 5 give 15, so a stored count of 18 means a bonus was included.
                        int iTempValue = ((iCostCount / resResearchItem.CostKey) * resResearchItem.GetCount);

                        if(iTempValue < iGetItemCount)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Ready means keys may be staged, Research means running until dtEndTime, and GetItem means
    /// the end time has passed and the item can be claimed.
    /// </summary>
    public enum EState
    {
        Ready = 0,
        Research,
        GetItem,
        None
    }

    // UpdateUI
    public ResourceItem mLastResourceItem = null;

    // Delegate
    public EmptyDelegate OnLoadData;
    /// <summary>
    /// OnRefreshAllData fires after a successful start, cancel or claim ack; OnRefreshData receives
    /// the list index after keys are charged or returned.
    /// </summary>
    public EmptyDelegate OnRefreshAllData;
    public IntDelegate OnRefreshData;
    /// <summary>
    /// Raised by Update once per call when at least one running research has reached its end time.
    /// </summary>
    public EmptyDelegate OnCanGetItem;

    // Member List
    private List<ResourceItem> mResourceItemList = new List<ResourceItem>();


    // Loading 받은 아이템이 전체 종료 되었는지 여부를 체크 한다.
    public EState CalcResearchState()
    {
        // An entry in GetItem ends the scan at once. Otherwise the state of the last non-Ready
        // entry wins, so [Research, Ready] gives Research, and an empty or all-Ready list gives
        // Ready.
        EState eTempState = EState.Ready;
        for (int i = 0; i < mResourceItemList.Count; i++)
        {
            if (mResourceItemList[i].eCurState == EState.GetItem)
            {
                return EState.GetItem;
            }
            else if (mResourceItemList[i].eCurState != EState.Ready)
            {
                eTempState = mResourceItemList[i].eCurState;
            }
        }

        return eTempState;
    }

    // 가장 최근에 끝나는 시간을 계산한다.
    public void CalcRecentlyResearchTime()
    {
        // Starts at MaxValue so that it stays MaxValue when nothing is pending. GetItem entries
        // count here, unlike the push notification time, which looks only at Research entries.
        Singleton<AccountInfo>.instance.DTRecentlyResearchTime = System.DateTime.MaxValue;

        for (int i = 0; i < mResourceItemList.Count; i++)
        {
            if (mResourceItemList[i].eCurState != EState.Ready)
            {
                if (mResourceItemList[i].dtEndTime < Singleton<AccountInfo>.instance.DTRecentlyResearchTime)
                {
                    Singleton<AccountInfo>.instance.DTRecentlyResearchTime = mResourceItemList[i].dtEndTime;
                }
            }
        }
    }

    // 푸시 노티피케이션용 연구 종료 시간 갱신
    private void RefreshPushNotification()
    {
        // Only entries still in Research can set this time, so finished or idle entries never
        // schedule a notification; with none running it stays MaxValue.
        Singleton<AccountInfo>.instance.dtSoonEndResearchTime = System.DateTime.MaxValue;

        for (int i = 0; i < mResourceItemList.Count; i++)
        {
            if (mResourceItemList[i].eCurState == EState.Research && mResourceItemList[i].dtEndTime < Singleton<AccountInfo>.instance.dtSoonEndResearchTime)
            {
                Singleton<AccountInfo>.instance.dtSoonEndResearchTime = mResourceItemList[i].dtEndTime;
            }
        }
    }

    // 연구소 데이타 로딩(손쉬운 연동을 위해 Base 데이타만 로드 함
    private void LoadResourceItem()
    {
        // Entries are appended in definition order, and that position is the index used by
        // GetResourceItem, DoCharage and the other index-based calls. ReqLoadData only calls this
        // when the list is empty.
        int itemIndex = 0;
        for (int i = 0; i < NetDataManager.ListResearchItem.Count; i++)
        {
            ResourceItem resourceItem = new ResourceItem();

            itemIndex = NetDataManager.ListResearchItem[i].itemIndex;
            resourceItem.resResearchItem = NetDataManager.ListResearchItem[i];
            resourceItem.resItem = Singleton<ResourceManager>.instance.GetResItem(itemIndex);

            mResourceItemList.Add(resourceItem);
        }
    }

    // 연구소 아이템 리셋
    public void ResetAllResourceItem()
    {
        // Only Ready entries lose their staged keys and counts; running or finished entries keep
        // the values set by AddResourceItem or by the start flow.
        for (int i = 0; i < mResourceItemList.Count; i++)
        {
            if (mResourceItemList[i].eCurState == EState.Ready)
            {
                mResourceItemList[i].iCostCount = 0;
                mResourceItemList[i].iGetItemCount = 0;
            }
        }
    }

    // 연구소 아이템 추가(Loading Packet에 대한 응답으로 호출됨)
    public void AddResourceItem(int InItemIndex, int InGetItemCount, int InCostCount, System.DateTime InEndTime)
    {
        for (int i = 0; i < mResourceItemList.Count; i++)
        {
            // Entries are matched by item index; the first match is updated and the loop stops,
            // and an index with no matching entry is ignored.
            if (mResourceItemList[i].resItem.Index == InItemIndex)
            {
                mResourceItemList[i].iCostCount = InCostCount;
                mResourceItemList[i].iGetItemCount = InGetItemCount;
                mResourceItemList[i].dtEndTime = InEndTime;

                // An end time at or before server time means the research already finished. This
                // uses the same comparison as Update, so an entry exactly at the boundary becomes
                // GetItem in both places.
                if (mResourceItemList[i].dtEndTime <= AccountInfo.ServerTime)
                {
                    mResourceItemList[i].eCurState = EState.GetItem;
                }
                else
                {
                    mResourceItemList[i].eCurState = EState.Research;
                }
                break;
            }
        }
    }

    // ResourceItem 얻기
    public ResourceItem GetResourceItem(int index)
    {
        // An index past the end returns null, and the Do* methods check for null before acting.
        if (index < mResourceItemList.Count)
            return mResourceItemList[index];

        return null;
    }

    // ResourceItem Count
    public int GetResourceItemCount()
    {
        return mResourceItemList.Count;       
    }

    // 보유 중인 키 -  사용 예정 키(장비 폐기 개념 없으므로 체크 할 필요 없음)
    public int GetRemainKey()
    {
        // In the tutorial the free key count is fixed at 200, whatever is staged.
        if (TutorialManager.isTutorial)
            return 200;
        int iUsedKey = 0;

        // Only keys staged on Ready entries are subtracted. For example, GameKey 100 with Ready
        // entries staging 30 and 20 leaves 50.
        for (int i = 0; i < mResourceItemList.Count; i++)
        {
            if (mResourceItemList[i].eCurState == EState.Ready)
            {
                iUsedKey += mResourceItemList[i].iCostCount;
            }
        }

        // 남은 게임키가 사용한 게임키보다 적을 경우 리턴으로 회수 시 문제 있음
        return (Singleton<AccountInfo>.instance.account.GameKey - iUsedKey);
    }

    // 가지고 있는 게임키 적용
    public void DoCharage(int index, bool isMax)
    {
        ResourceItem tempItem = GetResourceItem(index);

        if (tempItem != null)
        {
            // Both paths first need at least one CostKey unit of free keys.
            if (GetRemainKey() - tempItem.resResearchItem.CostKey >= 0)
            {
                if (isMax == false)
                {
                    // Adds one unit unless that would go over MaxCostKey. When the unit is
                    // refused, OnRefreshData still fires below.
                    if ((tempItem.resResearchItem.CostKey + tempItem.iCostCount) <= tempItem.resResearchItem.MaxCostKey)
                    {
                        tempItem.iCostCount += tempItem.resResearchItem.CostKey;
                        tempItem.iGetItemCount += tempItem.resResearchItem.GetCount;
                    }
                }
                else
                {
                    // Zeroing first makes the next GetRemainKey call count this entry's earlier
                    // stake as free again.
                    tempItem.iCostCount = 0;
                    int iCalcValue = Mathf.Min(tempItem.resResearchItem.MaxCostKey, GetRemainKey());
                    // For example, MaxCostKey 100, 75 free keys and CostKey 10 give min 75, then 7
                    // units, so the cost becomes 70 and the yield 7 * GetCount.
                    int iCalcValue2 = iCalcValue / tempItem.resResearchItem.CostKey;
                    tempItem.iCostCount = iCalcValue2 * tempItem.resResearchItem.CostKey;
                    tempItem.iGetItemCount = tempItem.resResearchItem.GetCount * iCalcValue2;
                }

                if (OnRefreshData != null)
                {
                    OnRefreshData(index);
                }
            }
        }
    }

    // 투자했던 게임키 회수
    public void DoReturn(int index)
    {
        ResourceItem tempItem = GetResourceItem(index);

        if (tempItem != null)
        {
            // Removes one unit only if a full unit is staged, so this path never drives iCostCount
            // below zero.
            if (tempItem.iCostCount - tempItem.resResearchItem.CostKey >= 0)
            {
                tempItem.iCostCount -= tempItem.resResearchItem.CostKey;
                tempItem.iGetItemCount -= tempItem.resResearchItem.GetCount;

                if (OnRefreshData != null)
                {
                    OnRefreshData(index);
                }
            }
        }
    }

    // 연구 시작 버튼 눌렀을때 처리 로직
    public void DoResearchStart(int index)
    {
        // UpdateUI 를 위해서
        mLastResourceItem = GetResourceItem(index);
        if (mLastResourceItem != null)
        {
            // With nothing staged, an info popup is shown and no request follows.
            if (mLastResourceItem.iCostCount <= 0)
            {
                // LocaleText Change
                Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null,
                    Localization.Get(LocKeys.Laboratory_ResearchMsg1));
            }
            else
            {
                // For example, 135 minutes splits into 2 hours and 15 minutes.
                int iTotalMin = mLastResourceItem.GetTotalMin();
                int iHour = iTotalMin / 60;
                int iMin = iTotalMin % 60;

                // LocaleText Change
                Utility.Game.sharedSB.Length = 0;
                // The format arguments are keys, hours, minutes, a fixed 0, the buff-inclusive
                // preview count and the item name, in the order the localized text expects.
                Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.Laboratory_ResearchMsg4)
                    , mLastResourceItem.iCostCount
                    , iHour, iMin
                    , 0                 // SP
                    , mLastResourceItem.GetRealItemCount(), mLastResourceItem.resItem.Name);

                // Open Message Box
                Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, CallbackDoResearchStart, null,
                    Utility.Game.sharedSB.ToString());
                // The shared builder is emptied again after use, so other code that borrows it
                // starts clean.
                Utility.Game.sharedSB.Length = 0;
            }
        }
    }

    /// <summary>
    /// Only a positive answer sends the request. The request reads mLastResourceItem, which stays
    /// set until the ack clears it or another action replaces it.
    /// </summary>
    private void CallbackDoResearchStart(bool bResult)
    {
        if (bResult == true)
        {
            ReqResearchStart();
        }
    }

    // 연구 취소 버튼 눌렀을때 처리 로직 
    public void DoResearchCancel(int index)
    {
        // UpdateUI 를 위해서
        mLastResourceItem = GetResourceItem(index);
        if (mLastResourceItem != null)
        {
            // The fraction of time still remaining is seconds left divided by total seconds. The
            // item share uses the elapsed percentage and the key refund uses the remaining
            // percentage, each floored.
            double TotalSeconds = (double)mLastResourceItem.GetTotalMin() * 60;
            TimeSpan ResultTime = (mLastResourceItem.dtEndTime.Subtract(AccountInfo.ServerTime));
            double iCurRealTimeSec = ResultTime.TotalSeconds;
            double iCurProgressSec = iCurRealTimeSec / TotalSeconds;

            // For example, 3600 total seconds with 900 left gives 0.25. With 20 items and 40 keys,
            // this shows floor(0.75 * 20) = 15 items and floor(0.25 * 40) = 10 keys.
            int iCanGetPercent = Convert.ToInt32(Math.Floor((1 - iCurProgressSec) * 100f));
            float fPercentValue = Convert.ToSingle(Convert.ToDouble(iCanGetPercent) * 0.01);
            float iTotalValue = mLastResourceItem.iGetItemCount;
            int iCanGetValue = Mathf.FloorToInt(fPercentValue * iTotalValue);

            iCanGetPercent = Convert.ToInt32(Math.Floor(iCurProgressSec * 100f));
            fPercentValue = Convert.ToSingle(Convert.ToDouble(iCanGetPercent) * 0.01);
            iTotalValue = mLastResourceItem.iCostCount;
            int iCanReturnGameKey = Mathf.FloorToInt(fPercentValue * iTotalValue);

            // LocaleText Change
            Utility.Game.sharedSB.Length = 0;
            // These numbers are only shown in the popup; the cancel request sends just the item
            // index.
            Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.Laboratory_ResearchMsg5)
                , mLastResourceItem.resItem.Name, iCanGetValue, iCanReturnGameKey);

            // Open Message Box
            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, CallbackDoResearchCancel, null, Utility.Game.sharedSB.ToString()
                                   );
            Utility.Game.sharedSB.Length = 0;
        }

    }

    private void CallbackDoResearchCancel(bool bResult)
    {
        if (bResult == true)
        {
            ReqResearchCancel();
        }
    }

    // 획득 버튼 눌렀을때 처리 로직 
    public void DoGetItem(int index)
    {
        // UpdateUI 를 위해서
        mLastResourceItem = GetResourceItem(index);
        // Claiming needs no confirmation, and this method does not check the entry's state.
        if (mLastResourceItem != null)
        {
            ReqGetItem();
        }
    }

    // 연구에 적용되는 시간 업데이트
    public void Update()
    {
        // Entries are promoted from Research to GetItem as server time passes their end time.
        bool bUpdate = false;

        for (int i = 0; i < mResourceItemList.Count; i++)
        {
            if (mResourceItemList[i].eCurState == EState.Research)
            {
                // Uses the same at-or-before comparison as AddResourceItem.
                if (mResourceItemList[i].dtEndTime <= AccountInfo.ServerTime)
                {
                    mResourceItemList[i].eCurState = EState.GetItem;
                    bUpdate = true;
                }
            }
        }

        if (bUpdate == true)
        {
            if (OnCanGetItem != null)
            {
                OnCanGetItem();
            }
        }
    }

    // 연구 로딩  요청
    public void ReqLoadData()
    {
        // The list is built once; later loads reuse the same entries and overwrite them through
        // AddResourceItem.
        if (mResourceItemList.Count == 0)
        {
            LoadResourceItem();
        }

        NetWork_Resource_Research_Load ReqPacket = (NetWork_Resource_Research_Load)Singleton<NetWorkObject>.instance.GetPacket(
                    PacketCode.COMM_PROTOCOL_LOAD_RESOURCE_RESEARCH, NetAck_LoadData, 0.0f);
        ReqPacket.Send();


    }

    // 연구 로딩 응답
    void NetAck_LoadData(ErrorCode Code)
    {
        // On failure nothing changes and OnLoadData is not raised.
        if (Code == ErrorCode.SUCCESS)
        {
            if (OnLoadData != null)
            {
                OnLoadData();
            }
        }
    }

    // 연구 시작 요청
    void ReqResearchStart()
    {
        // The tutorial skips the network and runs the success ack directly.
        if (TutorialManager.isTutorial)
        {
            NetAck_ResearchStart(ErrorCode.SUCCESS);
            return;
        }

        NetWork_Resource_Research_Start ReqPacket = (NetWork_Resource_Research_Start)Singleton<NetWorkObject>.instance.GetPacket(
                    PacketCode.COMM_PROTOCOL_START_RESOURCE_RESEARCH, NetAck_ResearchStart, 0.0f);
        // Sends the number of units, not keys; for example, 30 keys with CostKey 10 sends 3.
        int iValue = mLastResourceItem.iCostCount / mLastResourceItem.resResearchItem.CostKey;
        ReqPacket.Send(mLastResourceItem.resItem.Index, iValue);

    }

    // 연구 시작 응답
    void NetAck_ResearchStart(ErrorCode Code)
    {
        if (Code == ErrorCode.SUCCESS)
        {
            // The end time is not set here; UpdateLastData only writes it while the entry is still
            // Ready.
            mLastResourceItem.eCurState = EState.Research;
            if (OnRefreshAllData != null)
            {
                OnRefreshAllData();
            }

            // 푸시 노티피케이션 설정
            RefreshPushNotification();

            // Clearing here means a later ack for this action would find no entry.
            mLastResourceItem = null;
        }
    }

    // 연구 취소
    void ReqResearchCancel()
    {
        NetWork_Resource_Research_Cancel ReqPacket = (NetWork_Resource_Research_Cancel)Singleton<NetWorkObject>.instance.GetPacket(
                    PacketCode.COMM_PROTOCOL_CANCEL_RESOURCE_RESEARCH, NetAck_ResearchCancel, 0.0f);
        ReqPacket.Send(mLastResourceItem.resItem.Index);

    }

    void NetAck_ResearchCancel(ErrorCode Code)
    {
        if (Code == ErrorCode.SUCCESS)
        {
            // After a cancel, the entry returns to the same values a fresh ResourceItem starts
            // with.
            mLastResourceItem.eCurState = EState.Ready;
            mLastResourceItem.iCostCount = 0;
            mLastResourceItem.iGetItemCount = 0;
            mLastResourceItem.dtEndTime = System.DateTime.MaxValue;
            if (OnRefreshAllData != null)
            {
                OnRefreshAllData();
            }

            // 푸시 노티피케이션 설정
            RefreshPushNotification();

            mLastResourceItem = null;
        }
    }

    // 획득하기
    void ReqGetItem()
    {
        NetWork_Resource_Research_Get ReqPacket = (NetWork_Resource_Research_Get)Singleton<NetWorkObject>.instance.GetPacket(
                    PacketCode.COMM_PROTOCOL_GET_RESOURCE_RESEARCH, NetAck_GetItem, 0.0f);
        ReqPacket.Send(mLastResourceItem.resItem.Index);
    }

    void NetAck_GetItem(ErrorCode Code)
    {
        if (Code == ErrorCode.SUCCESS)
        {
            // After a claim, the entry is reset the same way as after a cancel.
            mLastResourceItem.eCurState = EState.Ready;
            mLastResourceItem.iCostCount = 0;
            mLastResourceItem.iGetItemCount = 0;
            mLastResourceItem.dtEndTime = System.DateTime.MaxValue;
            if (OnRefreshAllData != null)
            {
                OnRefreshAllData();
            }

            // 푸시 노티피케이션 설정
            RefreshPushNotification();

            mLastResourceItem = null;
        }
    }

    // 연구 결과가 없을경우 캐릭터와 미션 갱신
    public void UpdateLastData(System.DateTime InFinishTime, int InDropItemCount)
    {
        // Acts only while an action's entry is held, that is, before its ack clears
        // mLastResourceItem.
        if (mLastResourceItem != null)
        {
            mLastResourceItem.iCostCount = 0;
            // The cost is always zeroed, but the end time and drop count are stored only while the
            // entry is Ready, which means before NetAck_ResearchStart switches it to Research.
            if (mLastResourceItem.eCurState == EState.Ready)
            {
                mLastResourceItem.dtEndTime = InFinishTime;
                mLastResourceItem.iGetItemCount = InDropItemCount;
            }
        }
    }
}
