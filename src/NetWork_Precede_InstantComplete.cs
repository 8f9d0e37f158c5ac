/*
 * Asks the server to instantly complete a repeated run of story, awaken or hero mode and merges
 * the results into auto-battle result data. Send puts the caller's AutoBattleResultData into
 * NetDataManager.AutoResultData and keeps the map index. Recv reads the section named by the
 * reply's mode_type and adds gold, key, crystal, precede-item amounts, dropped items and mail
 * indexes to that shared result, while updating account gold, tickets, crystals, keys and level.
 * Story mode also handles a big boss appearance and personal raid state, and awaken mode refreshes
 * constellation counts. After the callback and ClearData the shared reference is set to null, so
 * it is only valid for this one request.
 */
using System;

public class NetWork_Precede_InstantComplete : NetWork_Base
{
    /// <summary>
    /// Kept from Send because the reply does not carry it back: story mode uses it to find the
    /// continent for the big boss chat message.
    /// </summary>
    int mapIndex;
    int iRepeatCount;

    public NetWork_Precede_InstantComplete() { packet_code = PacketCode.COMM_PROTOCOL_PRECEDE_INSTANTCOMPLETE; }

    public void Send(int mode_type, int map_index, int repeat_count, AutoBattleResultData InResultData)
    {
        // This must be set before the request goes out, because Recv writes every result into this
        // object through NetDataManager.
        NetDataManager.AutoResultData = InResultData;

        iRepeatCount = repeat_count;
        packet.Add(packet_string.mode_type, mode_type);
        packet.Add(packet_string.repeat_count, repeat_count);
        packet.Add(packet_string.map_index, map_index);
        mapIndex = map_index;
        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {
        JSONObject jsonPacket = JSONObject.Create(Packet, -2, false, false);

        int iResult = 0;
        jsonPacket.GetField(ref iResult, packet_string.result);
        if (iResult != 0)
        {
            ErrorResult((ErrorCode)iResult);
            return;
        }

        // The potion count is zeroed here because this request passes the precede amount to the
        // result data instead.
        NetDataManager.iExpPotions = 0;

        int mode_type = 0;
        jsonPacket.GetField(ref mode_type, packet_string.mode_type);

        // mode_type 0 reads storymode, 1 awakenmode and 2 heromode; any other value keeps the
        // storymode section read here first.
        JSONObject cartoon_info = jsonPacket.GetField(packet_string.storymode);
        if (mode_type == 0)
            cartoon_info = jsonPacket.GetField(packet_string.storymode);
        else if (mode_type == 1)
            cartoon_info = jsonPacket.GetField(packet_string.awakenmode);
        else if (mode_type == 2)
            cartoon_info = jsonPacket.GetField(packet_string.heromode);

        int iGold = 0, iKey = 0, iCrystal = 0, iPreceed = 0;
        cartoon_info.GetField(ref iKey, packet_string.addkey);
        cartoon_info.GetField(ref iGold, packet_string.addgold);
        cartoon_info.GetField(ref iCrystal, packet_string.addcrystal);

        int iPrecedeType = 0;
        cartoon_info.GetField(ref iPrecedeType, packet_string.precede_item_type);
        if (iPrecedeType > 0)
        {
            JSONObject jsonItemInfo = cartoon_info.GetField(packet_string.precede_item_info);
            ItemInfo preceedItemInfo = RecvNetData.RecvItem((ResItem.eType)iPrecedeType, jsonItemInfo);
            // The precede item's sub value is the amount recorded; with type 0 or below it stays
            // 0.
            iPreceed = preceedItemInfo.iSub_Value;
        }

        // The gold, key, crystal and precede amounts are added in one call, with zeros in the two
        // positions between them.
        NetDataManager.AutoResultData.AddGoodsData(iGold, iKey, iCrystal, 0, 0, iPreceed);


        bool bBigBossAppear = false;

        //빅보스 정보가 있다면
        if (mode_type == 0)
        {
            cartoon_info.GetField(ref bBigBossAppear, packet_string.bigboss_appear);

            if (bBigBossAppear)
            {
                // The continent of the map kept from Send goes into the system chat notice.
                ResMap Res_Map = Singleton<ResourceManager>.instance.GetResMap(mapIndex);

                //보스출현
                Singleton<ChatManager>.instance.SendSystem_BigBossFind(Res_Map.Continent);
                RecvNetData.ReadBigBossBattleNoti(jsonPacket);
                NetDataManager.AutoResultData.SetBigBoss();
            }

            JSONObject personalraid = jsonPacket.GetField(packet_string.personalraid);
            if (personalraid != null)
            {
                // A nonzero state from ReadPersonalRaid_StateInfo marks the result as having a
                // personal raid and only then reads its play info.
                if (RecvNetData.ReadPersonalRaid_StateInfo(personalraid) != 0)
                {
                    NetDataManager.AutoResultData.SetPersonalRaid();
                    RecvNetData.ReadPersonalRaid_PlayInfo(personalraid);
                }
            }
        }

        else if (mode_type == 1)
        {
            JSONObject clear_info = jsonPacket.GetField(packet_string.clear_info);
            if (clear_info != null)
            {
                DateTime startTime = DateTime.MinValue;

                clear_info.GetField(ref Singleton<AccountInfo>.instance.account.constellationEnterCount, packet_string.clear_count);
                clear_info.GetField(ref Singleton<AccountInfo>.instance.account.constellationResetCount, packet_string.reset_count);
                string time = string.Empty;
                clear_info.GetField(ref time, packet_string.start_time);
                if (!DateTime.TryParse(time, out startTime))
                {
                    startTime = DateTime.MinValue;
                }

                // Days is the whole-day part of the span, so 30 hours since the start gives 1 and
                // resets both counts, while 20 hours gives 0 and keeps them; an unparsable start
                // time falls back to MinValue, giving a huge span and a reset.
                TimeSpan span = AccountInfo.ServerTime.Subtract(startTime);
                if (span.Days != 0)
                    Singleton<AccountInfo>.instance.account.constellationEnterCount = Singleton<AccountInfo>.instance.account.constellationResetCount = 0;
            }
        }
        else if (mode_type == 2)
        {

        }
        cartoon_info.GetField(ref Singleton<AccountInfo>.instance.account.HeroDungeonTicket, packet_string.hero_dg_enter);
        string refreshDate = string.Empty;
        cartoon_info.GetField(ref refreshDate, packet_string.hero_dg_enter_refresh);
        // An unparsable refresh date becomes DateTime.MaxValue, unlike the MinValue fallback used
        // for the start time above.
        if (!DateTime.TryParse(refreshDate, out Singleton<AccountInfo>.instance.account.HeroDungeonTicketChargeTime))
        {
            Singleton<AccountInfo>.instance.account.HeroDungeonTicketChargeTime = DateTime.MaxValue;
        }

        cartoon_info.GetField(ref Singleton<AccountInfo>.instance.account.Clearticket, packet_string.clear_ticket);

        // Each listed item is added with mail index 0; entries that exist only as mail are added
        // further down with a null item.
        JSONObject jsonItem = cartoon_info.GetField(packet_string.item_list);
        if (jsonItem != null)
        {
            for (int i = 0; i < jsonItem.Count; i++)
            {
                int iItemType = 0;
                jsonItem[i].GetField(ref iItemType, packet_string.item_type);
                JSONObject jsonItemInfo = jsonItem[i].GetField(packet_string.item_info);
                ItemInfo getItemInfo = RecvNetData.RecvItem((ResItem.eType)iItemType, jsonItemInfo);

                NetDataManager.AutoResultData.AddGetItemData(getItemInfo, 0);
            }
        }

        JSONObject jsonLevelup = cartoon_info.GetField(packet_string.levelup);
        if (jsonLevelup != null)
        {
            // The old level is kept before the overwrite so the score point, max value update and
            // level-up popup run only when the level really changed.
            int iAccLevel = Singleton<AccountInfo>.instance.account.Level;
            jsonLevelup.GetField(ref Singleton<AccountInfo>.instance.account.Exp, packet_string.exp);
            jsonLevelup.GetField(ref Singleton<AccountInfo>.instance.account.Level, packet_string.level);

            int nGold = 0, nCrystal = 0, nKey = 0;
            jsonLevelup.GetField(ref nGold, packet_string.addgold);
            jsonLevelup.GetField(ref nKey, packet_string.addkey);
            jsonLevelup.GetField(ref nCrystal, packet_string.addcrystal);

            int nScorePoint = 0;
            jsonLevelup.GetField(ref nScorePoint, packet_string.add_as_point);
            if (iAccLevel != Singleton<AccountInfo>.instance.account.Level)
            {
                jsonLevelup.GetField(ref Singleton<AccountInfo>.instance.account.AccountScorePoint, packet_string.as_point);
                Singleton<AccountInfo>.instance.account.UpdateMaxValue();
                Popup_AccountLevelUp.instance.SetData(Singleton<AccountInfo>.instance.account.Level, nKey, nGold, nCrystal, nScorePoint);
            }
        }

        int nLucky = 0;
        cartoon_info.GetField(ref nLucky, packet_string.Lucky);

        // now_gold is the account's total gold, so it replaces the stored amount instead of adding
        // to it.
        cartoon_info.GetField(ref Singleton<AccountInfo>.instance.account.Gold, packet_string.now_gold);

        RecvNetData.ReadCrystalInfo(cartoon_info);
        RecvNetData.ReadGameKeyInfo(cartoon_info);

        int nMessageResult = 0, nMsgFirstResult = 0;

        cartoon_info.GetField(ref nMessageResult, packet_string.bmsg);

        // Only when bmsg is exactly 1 is msg_idx_list read, and each index in it becomes one
        // result entry with no item.
        if (nMessageResult == 1)
        {
            JSONObject jsonMsgIndex = cartoon_info.GetField(packet_string.msg_idx_list);
            for (int i = 0; i < jsonMsgIndex.Count; i++)
            {
                int msg_idx = 0;
                jsonMsgIndex[i].GetField(ref msg_idx, packet_string.msg_idx);

                NetDataManager.AutoResultData.AddGetItemData(null, msg_idx);
            }
        }

        cartoon_info.GetField(ref nMsgFirstResult, packet_string.bfmsg);

        // Rewardables are added before ShowPopupRewardable so the popup includes those from this
        // packet.
        Singleton<AccountInfo>.instance.AddRewardables(jsonPacket);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();
        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();

        // The shared result is released only after the callback and ClearData have run; the
        // caller's own reference to the object is not affected.
        NetDataManager.AutoResultData = null;
    }
}
