/// <summary>
/// Raises one account reinforce skill and refreshes the values that depend on it. Send passes the
/// reinforce index and a count. On success, Recv reads the resulting index and level, stores the
/// new account score point, adds the skill to AccountEnchant and recomputes max values. It then
/// applies game key info and rewardables before the callback and ClearData.
/// </summary>
class NetWork_Reinforce_LevelUp : NetWork_Base
{
    public NetWork_Reinforce_LevelUp() { packet_code = PacketCode.COMM_PROTOCOL_REINFORCE_LEVELUP; }

    public void Send(int reinforce_index, int count)
    {
        packet.Add(packet_string.reinforce_index, reinforce_index);
        packet.Add(packet_string.count, count);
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
        int nReinforce_index = 0;
        int nReinforce_level = 0;

        jsonPacket.GetField(ref nReinforce_index, packet_string.reinforce_index);
        // The level stored is the one the server returns, not the count that was requested.
        jsonPacket.GetField(ref nReinforce_level, packet_string.reinforce_level);
        jsonPacket.GetField(ref Singleton<AccountInfo>.instance.account.AccountScorePoint, packet_string.as_point);


        Singleton<AccountInfo>.instance.AccountEnchant.AddSkill(nReinforce_index, nReinforce_level);

        // Called after AddSkill and the score point update, so it runs on the updated values.
        Singleton<AccountInfo>.instance.account.UpdateMaxValue();

        RecvNetData.ReadGameKeyInfo(jsonPacket);
        Singleton<AccountInfo>.instance.AddRewardables(jsonPacket);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();
        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();
    }
}
