/*
 * Completes a billing flow with an empty request and, on success, refreshes crystal info and the
 * three mail capacity counters, then updates the lobby mailbox if the lobby is open.
 */
using UnityEngine;

class NetWork_BillingEnd : NetWork_Base
{
    // 생성자
    public NetWork_BillingEnd()
    {
        packet_code = PacketCode.COMM_PROTOCOL_BILLING_END;
    }

    // 보내기
    public void Send()
    {
        // 패킷 보내기
        NetWorkObject.instance.Send(this);
    }
    // 받기
    public override void Recv(string Packet)
    {
        int iResult = 0;
        JSONObject jsonPacket = JSONObject.Create(Packet, -2);

        jsonPacket.GetField(ref iResult, packet_string.result);
        // 로그인 결과
        if (iResult != 0)
        {
            ErrorResult((ErrorCode)iResult);
            return;
        }

        RecvNetData.ReadCrystalInfo(jsonPacket);

        // 쪽지 용량 갱신
        jsonPacket.GetField(ref AccountInfo.instance.iMailMaxCount[0], packet_string.message_count);
        jsonPacket.GetField(ref AccountInfo.instance.iMailMaxCount[1], packet_string.message_heart_count);
        jsonPacket.GetField(ref AccountInfo.instance.iMailMaxCount[2], packet_string.message_key_count);

        // The mailbox display is only refreshed when both the lobby controller and its lobby
        // exist; otherwise only the stored counts change.
        if (MainLobbyController.mc != null && MainLobbyController.mc.lobby != null)
        {
            MainLobbyController.mc.UpdateHaveMailBox();
        }

        // Send Scuccess
        if (netCallback != null)
            netCallback((ErrorCode)iResult);



        // Clear
        ClearData();
    }
}
