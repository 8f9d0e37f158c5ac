/*
 * Requests the personal raid ranking for one boss and stores the reply on the shared PersonalRaid
 * info. Send adds only the boss index. On a zero result, Recv copies the player's own floor, time,
 * last floor and time, grade and rank, then rebuilds the ranking list from scratch and sorts it. A
 * nonzero result reports the error and returns without touching the stored data or calling the
 * callback.
 */
using System;

public class NetWork_PersonalRaidRank : NetWork_Base
{
    public NetWork_PersonalRaidRank() { packet_code = PacketCode.COMM_PROTOCOL_PERSONALRAID_RANK; }

    public void Send(int boss_index)
    {
        packet.Add(packet_string.boss_index, boss_index);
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

        JSONObject personalraid = jsonPacket.GetField(packet_string.personalraid);
        if (personalraid != null)
        {
            JSONObject my_tdg_info = personalraid.GetField(packet_string.my_tdg_info);
            // Both a missing field and a JSON null are skipped, so the player's previous own-rank
            // values stay in place.
            if (my_tdg_info != null && !my_tdg_info.IsNull)
            {
                my_tdg_info.GetField(ref Singleton<AccountInfo>.instance.PersonalRaid.iRankFloor, packet_string.floor);
                my_tdg_info.GetField(ref Singleton<AccountInfo>.instance.PersonalRaid.lRankTime, packet_string.time);
                my_tdg_info.GetField(ref Singleton<AccountInfo>.instance.PersonalRaid.iLastFloor, packet_string.last_floor);
                my_tdg_info.GetField(ref Singleton<AccountInfo>.instance.PersonalRaid.lLastTime, packet_string.last_time);
                my_tdg_info.GetField(ref Singleton<AccountInfo>.instance.PersonalRaid.iLastGrade, packet_string.grade);
                my_tdg_info.GetField(ref Singleton<AccountInfo>.instance.PersonalRaid.iLastRank, packet_string.rank);
            }

            // The list is emptied whenever personalraid is present, even if info is missing, so
            // such a reply leaves an empty ranking.
            Singleton<AccountInfo>.instance.PersonalRaid.ListRankInfo.Clear();
            JSONObject rank_info = personalraid.GetField(packet_string.info);
            if (rank_info != null && !rank_info.IsNull)
            {
                // Each entry becomes a new PersonalRaidRankInfo; note that hero_ev is stored in
                // iHeroUpgrade and deathknight_floor in iHeroDeathKnightLevel.
                for (int i = 0; i < rank_info.Count; i++)
                {
                    PersonalRaidRankInfo newInfo = new PersonalRaidRankInfo();

                    rank_info[i].GetField(ref newInfo.UserSeq, packet_string.user_seq);
                    rank_info[i].GetField(ref newInfo.DbIndex, packet_string.db_index);
                    rank_info[i].GetField(ref newInfo.iLevel, packet_string.level);
                    rank_info[i].GetField(ref newInfo.strNickName, packet_string.nickname);
                    rank_info[i].GetField(ref newInfo.strGuildName, packet_string.guildname);

                    rank_info[i].GetField(ref newInfo.iHeroIndex, packet_string.hero_index);
                    rank_info[i].GetField(ref newInfo.iHeroGrade, packet_string.hero_grade);
                    rank_info[i].GetField(ref newInfo.iHeroLevel, packet_string.hero_level);
                    rank_info[i].GetField(ref newInfo.iHeroUpgrade, packet_string.hero_ev);
                    rank_info[i].GetField(ref newInfo.iFloor, packet_string.floor);
                    rank_info[i].GetField(ref newInfo.lTime, packet_string.time);
                    rank_info[i].GetField(ref newInfo.iRank, packet_string.rank);
                    rank_info[i].GetField(ref newInfo.iHeroDeathKnightLevel, packet_string.deathknight_floor);

                    Singleton<AccountInfo>.instance.PersonalRaid.ListRankInfo.Add(newInfo);
                }

                // Sorting runs once after all entries are added, so the stored order comes from
                // SortRank and not from the order the server sent.
                Singleton<AccountInfo>.instance.PersonalRaid.ListRankInfo.Sort(PersonalRaidRankInfo.SortRank);
            }
        }

        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();
    }

}
