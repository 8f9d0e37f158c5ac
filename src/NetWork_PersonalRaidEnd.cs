/// <summary>
/// Reports the end of a personal raid battle to the server and applies the server's reply to the
/// shared account state. Send first clears the reward fields. It then packs the map index, a 0/1
/// victory flag, the battle time in milliseconds and one numbered hero entry per party slot across
/// every party, hands itself to the calculate-game object and then to the network object. Recv runs
/// later with the reply JSON. On a nonzero result it reports the error and stops. Otherwise it
/// updates the raid clear count, status and boss record, fills the public reward fields for the
/// callback to read, refreshes hero levels, currencies and any account level-up, and finally
/// invokes the callback and ClearData.
/// </summary>
public class NetWork_PersonalRaidEnd : NetWork_Base
{
    public bool IsLucky;
    public int IncGold;
    public int IncKey;
    public int IncCrystal;
    public ItemInfo GetItem;
    public int iGetItemMail;
    public ItemInfo FirstClearItem;
    public int iFirstItemMail;
    public bool bNewRecord;

    public NetWork_PersonalRaidEnd() { packet_code = PacketCode.COMM_PROTOCOL_PERSONALRAID_END; }

    public void Send(int map_index, bool bVictory, float fBattleTime)
    {
        // The mail indexes are written in Recv only when their flags are 1, so without this reset
        // the values from an earlier call on this object would survive into the new result.
        GetItem = FirstClearItem = null; iGetItemMail = iFirstItemMail = 0;

        packet.Add(packet_string.map_index, map_index);
        packet.Add(packet_string.clear_arena, bVictory ? 1 : 0);
        // Seconds become whole milliseconds, truncated toward zero: 12.3456 s gives 12345.6, which
        // the cast turns into 12345.
        long time = (long)(fBattleTime * 1000f);
        packet.Add(packet_string.time, time);

        // The first pass only sizes the array as the total slot count over all parties, e.g. 3
        // parties of 4 slots give 12 entries.
        int maxHeroCount = 0;

        for (int i = 0; i < Singleton<AccountInfo>.instance.PartyManager.GetMaxPartyCount(); ++i)
        {
            PartyInfo party = Singleton<AccountInfo>.instance.PartyManager.GetParty(i);
            maxHeroCount += party.GetSlotCount();
        }

        long[] heroeUID = new long[maxHeroCount];

        int heroCount = 0;

        for (int i = 0; i < Singleton<AccountInfo>.instance.PartyManager.GetMaxPartyCount(); ++i)
        {
            PartyInfo party = Singleton<AccountInfo>.instance.PartyManager.GetParty(i);

            for (int j = 0; j < party.GetSlotCount(); ++j)
            {
                // Every slot is written, party by party and slot by slot, so heroCount ends equal
                // to maxHeroCount and the position here matches the key number built below.
                heroeUID[heroCount] = party.GetPartySlotUID(j, true);
                ++heroCount;
            }
        }
        // sharedSB is a shared builder, so it is emptied before the first key and again after each
        // key is taken.
        Utility.Game.sharedSB.Length = 0;

        for (int i = 0; i < heroeUID.Length; i++)
        {
            // Keys are numbered from 1: array position 0 is sent under the key formatted with 1,
            // position 11 under the key formatted with 12.
            Utility.Game.sharedSB.AppendFormat(packet_string.array_hero_seq_, i + 1);
            packet.Add(Utility.Game.sharedSB.ToString(), heroeUID[i]);
            Utility.Game.sharedSB.Length = 0;
        }

        // The calculate-game object receives this object before it is sent, so any change it makes
        // is already in place when NetWorkObject sends it.
        CalculateGameManager.instance.GetCalculateGame().NetEnd(this);
        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {
        JSONObject jsonPacket = JSONObject.Create(Packet, -2, false, false);

        // 응답객체에 결과 코드가 있는지 확인
        int iResult = 0;
        jsonPacket.GetField(ref iResult, packet_string.result);
        if (iResult != 0)
        {
            // The raw packet goes to ErrorResult, and the return skips the callback and ClearData.
            ErrorResult((ErrorCode)iResult, Packet);
            return;
        }

        int iClearLevel = 0;
        int iFloor = 0;
        long lTime = 0;
        int iClearCount = 0;
        int iStatus = 0;

        jsonPacket.GetField(ref iClearLevel, packet_string.clear_level);
        jsonPacket.GetField(ref lTime, packet_string.time);
        jsonPacket.GetField(ref iFloor, packet_string.floor);
        jsonPacket.GetField(ref iClearCount, packet_string.clear_count);
        jsonPacket.GetField(ref iStatus, packet_string.status);

        // Clear count and status go straight onto the shared PersonalRaid info, before any reward
        // data is read.
        Singleton<AccountInfo>.instance.PersonalRaid.clearCount = iClearCount;
        Singleton<AccountInfo>.instance.PersonalRaid.Status = (SBigBossInfo.eStatus)iStatus;

        // The record is looked up by the boss index already held on PersonalRaid, not by a value
        // in the reply; a null record leaves the level, floor and time unstored.
        PersonalRaidInfo.ServerRecord record = Singleton<AccountInfo>.instance.PersonalRaid.GetServerRecord(Singleton<AccountInfo>.instance.PersonalRaid.iBossIndex);
        if (record != null) { record.Set(iClearLevel, iFloor, lTime); }
        
        int nResult = 0;
        jsonPacket.GetField(ref nResult, packet_string.record);
        // Only a record value of exactly 1 counts as a new record; 0, 2 or a missing field give
        // false.
        bNewRecord = nResult == 1;

        // Every reward read below comes from this personalraid section, not from the top level of
        // the reply.
        JSONObject jsonAdventure = jsonPacket.GetField(packet_string.personalraid);

        jsonAdventure.GetField(ref IncGold, packet_string.addgold);
        jsonAdventure.GetField(ref IncCrystal, packet_string.addcrystal);
        jsonAdventure.GetField(ref IncKey, packet_string.addkey);

        JSONObject jsonLevelup = jsonAdventure.GetField(packet_string.levelup);
        if (jsonLevelup != null)
        {
            // The old level is kept before the reply overwrites it, so the score point, max value
            // update and popup run only on a real change: 20 before and 21 in the reply opens the
            // popup, 20 and 20 only stores the new exp.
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

        int iItemType = 0;
        int iFirstItemType = 0;
        jsonAdventure.GetField(ref iItemType, packet_string.item_type);
        JSONObject jsonItemInfo = jsonAdventure.GetField(packet_string.item_info);
        jsonAdventure.GetField(ref iFirstItemType, packet_string.first_item_type);
        JSONObject jsonFirstItemInfo = jsonAdventure.GetField(packet_string.first_item_info);
        // RecvItem turns each type and info pair into an ItemInfo; the normal drop and the
        // first-clear item are read the same way.
        GetItem = RecvNetData.RecvItem((ResItem.eType)iItemType, jsonItemInfo);
        FirstClearItem = RecvNetData.RecvItem((ResItem.eType)iFirstItemType, jsonFirstItemInfo);

        JSONObject jsonHeroInfo = jsonAdventure.GetField(packet_string.hero_info);

        // Entries with a seq of zero or less, or a seq not among the account's heroes, are
        // skipped; matching heroes get the reply's current exp and level written over their old
        // values.
        for (int i = 0; i < jsonHeroInfo.Count; i++)
        {
            long iSeq = 0;

            jsonHeroInfo[i].GetField(ref iSeq, packet_string.hero_seq);

            if (iSeq <= 0)
                continue;

            if (Singleton<AccountInfo>.instance.Heroes.ContainsKey(iSeq))
            {
                int iExp = 0, iLevel = 0;

                jsonHeroInfo[i].GetField(ref iExp, packet_string.hero_now_exp);
                jsonHeroInfo[i].GetField(ref iLevel, packet_string.hero_now_level);

                HeroInfo hero = Singleton<AccountInfo>.instance.Heroes[iSeq];
                hero.exp = iExp;
                hero.level = iLevel;
            }
        }

        int iPrecedeType = 0;
        jsonAdventure.GetField(ref iPrecedeType, packet_string.precede_item_type);

        // A precede item type above 0 puts the item's sub value into NetDataManager.iExpPotions;
        // any other type resets it to 0 so a count from an earlier reply does not remain.
        if (iPrecedeType > 0)
        {
            JSONObject jsonObj = jsonAdventure.GetField(packet_string.precede_item_info);
            ItemInfo preceedItemInfo = RecvNetData.RecvItem((ResItem.eType)iPrecedeType, jsonObj);

            NetDataManager.iExpPotions = preceedItemInfo.iSub_Value;
        }
        else NetDataManager.iExpPotions = 0;

        // now_gold is the account's total gold after the raid, not an increment, so it replaces
        // the stored value.
        jsonAdventure.GetField(ref Singleton<AccountInfo>.instance.account.Gold, packet_string.now_gold);
        
        RecvNetData.ReadCrystalInfo(jsonAdventure);
        RecvNetData.ReadGameKeyInfo(jsonAdventure);

        int nLucky = 0;
        jsonAdventure.GetField(ref nLucky, packet_string.Lucky);
        // Any lucky value above zero counts as lucky.
        IsLucky = nLucky > 0;

        int nGetItemMailResult = 0;
        int nFirstItemMailResult = 0;
        jsonAdventure.GetField(ref nGetItemMailResult, packet_string.bmsg);

        if (nGetItemMailResult == 1)
        {
            // The mail index is read only when bmsg is exactly 1; otherwise it keeps the 0 set in
            // Send.
            jsonAdventure.GetField(ref iGetItemMail, packet_string.msg_idx);
        }

        jsonAdventure.GetField(ref nFirstItemMailResult, packet_string.bfmsg);
        if (nFirstItemMailResult == 1)
        {
            jsonAdventure.GetField(ref iFirstItemMail, packet_string.fmsg_idx);
        }

        // AddRewardables is given the whole packet, not only the personalraid section, and runs
        // before the callback so the callback sees updated account data.
        Singleton<AccountInfo>.instance.AddRewardables(jsonPacket);
        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();
    }
}
