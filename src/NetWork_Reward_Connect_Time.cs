/*
 * Claims a connect-time reward, sending the event id and event condition id. On success the
 * condition id read back from the reply marks the matching DicOnlineReward entry as rewarded. The
 * callback then runs and the request data is cleared.
 */
using UnityEngine;


/// <summary>
/// 접속 시간 보상 받기
/// </summary>
class NetWork_Reward_Connect_Time : NetWork_Base 
{

    public NetWork_Reward_Connect_Time()
    {
        packet_code = PacketCode.COMM_PROTOCOL_REWARD_CONNECT_TIME;
    }

    public void Send(int event_id ,int event_condition_id)
    {
        packet.Add(packet_string.event_id, event_id);
        packet.Add(packet_string.event_condition_id, event_condition_id);

        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {

        JSONObject jsonObj = JSONObject.Create(Packet);

        int result = 0;
        jsonObj.GetField(ref result, packet_string.result);

        if( result != (int)ErrorCode.SUCCESS )
        {
            ErrorResult( (ErrorCode)result );
            return;
        }

        int event_condition_id = 0;
        jsonObj.GetField(ref event_condition_id, packet_string.event_condition_id);

        // The key is checked first, so a condition id the client does not hold is ignored instead
        // of throwing from the dictionary indexer.
        if (Singleton<AccountInfo>.instance.DicOnlineReward.ContainsKey(event_condition_id) == true)
            Singleton<AccountInfo>.instance.DicOnlineReward[event_condition_id].is_rewarded = true;

        if (netCallback != null)
            netCallback.Invoke((ErrorCode)result);
    
        ClearData();
    }
}
