/// <summary>
/// Resets every account reinforce skill. Send carries no fields beyond the packet code. On success,
/// Recv stores the returned score point and crystal info, clears AccountEnchant, recomputes max
/// values, then applies game key info and rewardables before the callback and ClearData.
/// </summary>
class NetWork_Reinforce_Reset : NetWork_Base
{
    public NetWork_Reinforce_Reset() { packet_code = PacketCode.COMM_PROTOCOL_REINFORCE_RESET; }

    public void Send()
    {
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

        jsonPacket.GetField(ref Singleton<AccountInfo>.instance.account.AccountScorePoint, packet_string.as_point);

        RecvNetData.ReadCrystalInfo(jsonPacket);

        // Skills are cleared locally rather than rebuilt from the reply, and the max values are
        // recomputed only after the clear.
        Singleton<AccountInfo>.instance.AccountEnchant.Clear();
        Singleton<AccountInfo>.instance.account.UpdateMaxValue();

        RecvNetData.ReadGameKeyInfo(jsonPacket);
        Singleton<AccountInfo>.instance.AddRewardables(jsonPacket);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();

        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();
    }
}
