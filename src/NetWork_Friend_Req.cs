/// <summary>
/// Asks another user to be friends.
/// </summary>
public class NetWork_Friend_Req : NetWork_Base
{
	public NetWork_Friend_Req() { packet_code = PacketCode.COMM_PROTOCOL_REQUEST_FRIEND; }

	public void Send(long uid, int db_index)
	{
		packet.Add(packet_string.target_user_seq, uid);
		packet.Add(packet_string.target_user_db_index, db_index);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject jsonPacket = JSONObject.Create(Packet, -2, false, false);
		int iResult = 0;
		jsonPacket.GetField(ref iResult, packet_string.result);
		// A non-zero result goes to ErrorResult with the raw packet and skips the callback and
		// ClearData here. On success the callback gets result 0, then ClearData runs.
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult, Packet);
			return;
		}
		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
