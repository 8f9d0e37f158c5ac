/// <summary>
/// Tells the server that a Kakao group chat room was invited.
/// </summary>
public class NetWork_Kakao_Group_Invite : NetWork_Base
{
	public NetWork_Kakao_Group_Invite() { packet_code = PacketCode.COMM_PROTOCOL_KAKAO_GROUP_INVITE; }

	/// <summary>
	/// The chat room id goes out under the number key.
	/// </summary>
	public void Send(long chatId)
	{
		packet.Add(packet_string.number, chatId);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject jsonPacket = JSONObject.Create(Packet, -2, false, false);
		int iResult = 0;
		jsonPacket.GetField(ref iResult, packet_string.result);
		// Any nonzero result goes to ErrorResult with the raw packet, skipping both the callback
		// and ClearData.
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult, Packet);
			return;
		}
		// Success carries no data to read, so the callback only gets code 0.
		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
