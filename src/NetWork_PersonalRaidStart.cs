/// <summary>
/// Starts a personal raid on the server and stores the battle setup it returns. Send packs the map
/// and boss index plus one numbered hero entry per party slot, in the same layout
/// NetWork_PersonalRaidEnd uses, and sends itself. On success, Recv reads game key info and fills
/// the single battle-gain area with the exp, gold, lucky gold, crystal and key amounts. It then
/// stores the raid status and end time before calling the callback and ClearData.
/// </summary>
public class NetWork_PersonalRaidStart : NetWork_Base
{
    public NetWork_PersonalRaidStart() { packet_code = PacketCode.COMM_PROTOCOL_PERSONALRAID_START; }

    public void Send(int map_index, int boss_index = 0)
    {
        packet.Add(packet_string.map_index, map_index);
        packet.Add(packet_string.boss_index, boss_index);

        // The slot count over all parties sizes the array, e.g. two parties of 5 slots give 10
        // entries, keyed 1 to 10 below.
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
                heroeUID[heroCount] = party.GetPartySlotUID(j, true);
                ++heroCount;
            }
        }

        // The shared builder is emptied before the first key and after each one, so every key
        // holds only its own number.
        Utility.Game.sharedSB.Length = 0;
        for (int i = 0; i < heroeUID.Length; i++)
        {
            Utility.Game.sharedSB.AppendFormat(packet_string.array_hero_seq_, i + 1);
            packet.Add(Utility.Game.sharedSB.ToString(), heroeUID[i]);
            Utility.Game.sharedSB.Length = 0;
        }

        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {
        JSONObject jsonPacket = JSONObject.Create(Packet, -2, false, false);

        int iResult = 0;
        jsonPacket.GetField(ref iResult, packet_string.result);
        if (iResult != 0)
        {
            ErrorResult((ErrorCode)iResult, Packet);
            return;
        }

        RecvNetData.ReadGameKeyInfo(jsonPacket);

        JSONObject personalraid = jsonPacket.GetField(packet_string.personalraid);

        // 전투 정보 가져오기
        Singleton<AccountInfo>.instance.BattleGain.SetMaxArea(1);   //일단 영역 1개만쓴다.
        for (int i = 0; i < 1; ++i)
        {
            //영역 받아오기
            JSONObject jsonArea = personalraid.GetField(Utility.Game.AppendForamtString(packet_string.array_area_, (i + 1).ToString()));
            // The area object is fetched after SetMaxArea(1) and filled in place through ref, so
            // its values are stored directly on BattleGain.
            BattleGainInfo.AreaInfo area = Singleton<AccountInfo>.instance.BattleGain.GetAreaInfo(i);
            //구역정보 넣기
            jsonArea.GetField(ref area.iExp, packet_string.exp);
            jsonArea.GetField(ref area.iGold, packet_string.gold);

            jsonArea.GetField(ref area.iLuckyGold, packet_string.lucky_gold);
            jsonArea.GetField(ref area.iCrystal, packet_string.crystal);

            jsonArea.GetField(ref area.iKey, packet_string.key);
        }

        JSONObject jsonInfo = jsonPacket.GetField(packet_string.info);
        if (jsonInfo != null)
        {
            int state = 0;
            string time = string.Empty;

            jsonInfo.GetField(ref state, packet_string.status);
            // The end time arrives as a string.
            jsonInfo.GetField(ref time, packet_string.time);

            Singleton<AccountInfo>.instance.PersonalRaid.Status = (SBigBossInfo.eStatus)state;
            // TryParse with no culture argument uses the current culture's date rules; an empty or
            // unparsable string leaves DateTime.MinValue as the end time.
            if (!System.DateTime.TryParse(time, out Singleton<AccountInfo>.instance.PersonalRaid.DtEndTime))
                Singleton<AccountInfo>.instance.PersonalRaid.DtEndTime = System.DateTime.MinValue;
        }

        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();
    }

}
