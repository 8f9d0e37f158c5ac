/*
 * Requests a hero combination from a formula index, event ids and material hero sequences, and
 * applies the result to the account. Send numbers the non-zero materials by their array position.
 * HandlingError turns four event-related errors into a single expiry message. Recv reads event
 * combine data before the result check. On success it parses the new hero and gold, updates the
 * matching combine item's complete count, removes consumed heroes and items, adds the new hero and
 * records its grade score. The caller must set isTableData before the reply arrives, because it
 * selects the key type used for the lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
class Network_HeroCombine : NetWork_Base
{
    /// <summary>
    /// When false, the default, the reply updates the Event-type combine entry. When true, it
    /// updates the Table-type entry.
    /// </summary>
    public bool isTableData = false;

    public Network_HeroCombine()
    {
        packet_code = PacketCode.COMM_PROTOCOL_HERO_COMBINE;
    }

    /// <param name="formula_index">이벤트 영웅조합표의 인덱스</param>
    /// <param name="Material_Seq">재료의 시퀸스 해당 인덱스에 시퀸스 numeric(20,0)</param>
    /// <param name="combine_event_id">이벤트 아이디(int)</param>
    public void Send(int formula_index, long[] Material_Seq, int combine_event_id = 0, int cache_event_id = 0)
    {
        packet.Add(packet_string.event_id, combine_event_id);
        packet.Add(packet_string.formula_index, formula_index);
        // The shared builder is emptied before use. Material keys are numbered from 1 by array
        // position, and zero entries are skipped without renumbering; for example, {11, 0, 33}
        // sends slots 1 and 3.
        Utility.Game.sharedSB.Length = 0;
        for (int i = 0; i < Material_Seq.Length; i++)
        {
            if (Material_Seq[i] > 0)
            {
                Utility.Game.sharedSB.AppendFormat(packet_string.array_hero_seq_, (i + 1));
                packet.Add(Utility.Game.sharedSB.ToString(), Material_Seq[i]);
                Utility.Game.sharedSB.Length = 0;
            }
        }
        // Leaves the shared builder empty after the loop, so other users of Utility.Game.sharedSB
        // start clean.
        Utility.Game.sharedSB.Length = 0;
        // cache_event_id is sent under the combine_event_info key, separately from
        // combine_event_id.
        packet.Add(packet_string.combine_event_info, cache_event_id);
        packet.Add(packet_string.lang_type, (int)Utility.Game.LanguageConfig);
        NetWorkObject.instance.Send(this);
    }

    /// <summary>
    /// The four event-state codes open a confirm box with the expiry text and return None. Every
    /// other code is handled by the base class.
    /// </summary>
    public override eErrorAction HandlingError(ErrorCode _code, string Packet = null)
    {
        if (_code == ErrorCode.ERROR_ALREADY_MAX_COUNT
            || _code == ErrorCode.ERROR_BEFORE_EVENT
            || _code == ErrorCode.ERROR_CLOSE_EVENT
            || _code == ErrorCode.ERROR_INVALID_EVENT_ID)
        {
            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(
                MessageBoxType.MBT_Confirm,
                null,
                string.Empty,
                Localization.Get(LocKeys.HeroCombine_EventExpire));
            return eErrorAction.None;
        }
        return base.HandlingError(_code, Packet);
    }

    public override void Recv(string Packet)
    {
        JSONObject Root = JSONObject.Create(Packet);

        int error = 0;
        Root.GetField(ref error, packet_string.result);
        // Runs before the result check, so even an error reply refreshes the event combine data.
        RecvNetData.ReadEventHeroCombine(Root);

        if (error != (int)ErrorCode.SUCCESS)
        {
            ErrorResult((ErrorCode)error);
            return;
        }

        JSONObject newHeroArray = Root.GetField(packet_string.new_hero);
        // The new hero may come back null, which is checked before it is used. newHeroArray is
        // read again later for the grade point.
        HeroInfo tHeroInfo = RecvNetData.ReadHeroData(newHeroArray);
        Root.GetField(ref Singleton<AccountInfo>.instance.account.Gold, packet_string.after_gold);

        #region [데이타가 존재하지 않을경우 폴백]
        int iEventID = 0;
        int iFormula_Index = 0;
        int iCombine_CompleteCount = 0;
        DateTime dtCache_Cool_Time = DateTime.Now;
        Root.GetField(ref iEventID, packet_string.event_id);
        Root.GetField(ref iFormula_Index, packet_string.formula_index);
        Root.GetField(ref iCombine_CompleteCount, packet_string.count);
        string sCache_Cool_Time = string.Empty;
        Root.GetField(ref sCache_Cool_Time, packet_string.time);
        // TryParse always assigns its out value, so the DateTime.Now initializer never survives.
        // Only a parsed time reaches UpdateCombineInfoByCoolTime.
        if (DateTime.TryParse(sCache_Cool_Time, out dtCache_Cool_Time) == false)
        {
            dtCache_Cool_Time = DateTime.MaxValue;
        }
        else
        {
            Singleton<AccountInfo>.instance.HeroCombineEx.UpdateCombineInfoByCoolTime(dtCache_Cool_Time);
        }
        int iMainKey = 0;

        // Builds the lookup key from the formula index with 0 as the third part. A key with no
        // matching item is skipped.
        if (isTableData) { iMainKey = HeroCombineInfoEx.CalcIndex(ResHeroCombineItem.EDataType.Table, iFormula_Index, 0); }
        else { iMainKey = HeroCombineInfoEx.CalcIndex(ResHeroCombineItem.EDataType.Event, iFormula_Index, 0); }

        HeroCombineItem addInfo = Singleton<AccountInfo>.instance.HeroCombineEx.GetHeroCombineItem(iMainKey);
        if (addInfo != null)
        {
            addInfo.iCompleteCount = iCombine_CompleteCount;
        }
        #endregion

        #region [재료삭제]
        // Uses NetWork_Base.sb here, a different builder from the one Send uses.
        StringBuilder cachsb = NetWork_Base.sb;
        // Checks exactly five numbered hero-deletion keys, 1 to 5. Any slot whose value is not a
        // held hero's key is ignored.
        for (int i = 0; i < 5; i++)
        {
            cachsb.Length = 0;
            cachsb.AppendFormat(packet_string.array_del_hero_seq_, (i + 1));
            long delKey = 0;
            Root.GetField(ref delKey, cachsb.ToString());
            if (Singleton<AccountInfo>.instance.Heroes.ContainsKey(delKey))
            {
                // 영웅은 비클라이언트로 펑쳤을 경우 펑 처리한다.
                Singleton<AccountInfo>.instance.Heroes.Remove(delKey);
            }
        }
        int iDelCount = 0;
        // Item deletions are count-driven: a delete_item_num of n reads keys 1 to n, and 0 removes
        // nothing.
        Root.GetField(ref iDelCount, packet_string.delete_item_num);
        for (int i = 0; i < iDelCount; i++)
        {
            cachsb.Length = 0;
            cachsb.AppendFormat(packet_string.array_del_item_seq_, (i + 1));
            long delKey = 0;
            Root.GetField(ref delKey, cachsb.ToString());
            if (Singleton<AccountInfo>.instance.Items.ContainsKey(delKey))
            {
                Singleton<AccountInfo>.instance.Items.Remove(delKey);
            }
        }
        #endregion

        // The new hero is added only after the consumed materials have been removed.
        if (tHeroInfo != null)
        {
            Singleton<AccountInfo>.instance.Heroes.Add(tHeroInfo.uid, tHeroInfo);

            Singleton<AccountInfo>.instance.Pictorial.SetAwaken(tHeroInfo);

            Singleton<ChatManager>.instance.SendSystem_TakeItem(eGetItemLoc.HeroCombine, SceneController.Mode, tHeroInfo);

            // The grade point is read as a double from the new hero's object. It is stored as a
            // float on the group's book entry, but only for Character or DeathKnight creatures.
            double gradepoint = 0;
            newHeroArray.GetField(ref gradepoint, packet_string.grade_point);
            ResCreature res = Singleton<ResourceManager>.instance.GetResCreature(tHeroInfo.heroIndex);

            if (res.Type == ResCreature.eType.Character || res.Type == ResCreature.eType.DeathKnight)
            {
                var groupData = Singleton<AccountInfo>.instance.Pictorial.DicBookData[res.GroupID];
                groupData.HeroScore = (float)gradepoint;
            }

        }

        if(netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        ClearData();
    }
}
