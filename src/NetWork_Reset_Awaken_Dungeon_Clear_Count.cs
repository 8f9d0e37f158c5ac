/*
 * Asks the server to reset the awakening dungeon entry count and applies the reply to the shared
 * account singleton. Send carries nothing beyond the packet code set in the constructor. Recv
 * first refreshes the entry and reset counts from clear_info. Only on SUCCESS does it go on to
 * update gold, crystals and rewardables, invoke the callback and clear the request data.
 */
using System;
using UnityEngine;

/// <summary>
/// 각성 던전 입장 횟수 초기화 하기 
/// </summary>
class NetWork_Reset_Awaken_Dungeon_Clear_Count : NetWork_Base 
{

    public NetWork_Reset_Awaken_Dungeon_Clear_Count()
    {
        packet_code = PacketCode.COMM_PROTOCOL_RESET_AWAKEN_DUNGEON_CLEAR_COUNT;
    }

    public void Send()
    {                       
        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {
        JSONObject jsonObj = JSONObject.Create(Packet);

        int result = 0;
        jsonObj.GetField(ref result, packet_string.result);

        // Only ERROR_DB_QUERY exits before the clear info is read; every other failure code still
        // updates the entry and reset counts below before reporting the error.
        if (result == (int)ErrorCode.ERROR_DB_QUERY)
        {
            ErrorResult((ErrorCode)result);
            return;
        }

        JSONObject clearInfoObj = jsonObj.GetField(packet_string.clear_info);
        if (clearInfoObj != null)
        {
            DateTime dtStartTime = DateTime.MinValue;

            clearInfoObj.GetField(ref Singleton<AccountInfo>.instance.account.constellationEnterCount, packet_string.clear_count);
            clearInfoObj.GetField(ref Singleton<AccountInfo>.instance.account.constellationResetCount, packet_string.reset_count);
            string startTimeStr = string.Empty;
            clearInfoObj.GetField(ref startTimeStr, packet_string.start_time);
            // An unparsable start time falls back to DateTime.MinValue, which makes the difference
            // below span thousands of days and so forces both counts back to zero.
            if (!DateTime.TryParse(startTimeStr, out dtStartTime))
                dtStartTime = DateTime.MinValue;

            // Days counts whole 24-hour spans, not calendar dates: a start 10 hours before server
            // time gives Days 0 and keeps the counts, while 30 hours gives Days 1 and clears them.
            TimeSpan diff = AccountInfo.ServerTime.Subtract(dtStartTime);

            if (diff.Days != 0) // 하루 이상 지났다는 거는 다른 날임으로 카운트 초기화 
            {
                Singleton<AccountInfo>.instance.account.constellationEnterCount = 0;
                Singleton<AccountInfo>.instance.account.constellationResetCount = 0;                
            }
        }

        if(result != (int)ErrorCode.SUCCESS)
        {
            ErrorResult((ErrorCode)result);
            return;
        }

        // Gold, crystal and rewardable updates are reached only after SUCCESS, because the error
        // check above has already returned.
        jsonObj.GetField(ref Singleton<AccountInfo>.instance.account.Gold, packet_string.after_gold);
        RecvNetData.ReadCrystalInfo(jsonObj);
        Singleton<AccountInfo>.instance.AddRewardables(jsonObj);

        if (netCallback != null)
            netCallback.Invoke((ErrorCode)result);
        
        ClearData();
    }
}
