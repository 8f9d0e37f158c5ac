/// <summary>
/// Pays for one shout (the megaphone's crystal); the reply holds the crystal left.
/// </summary>
public class NetWork_ConformMegaphone : NetWork_Base
{
	public NetWork_ConformMegaphone() { packet_code = PacketCode.COMM_PROTOCOL_CONFORM_MEGAPHONE; }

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
			ErrorResult((ErrorCode)iResult, Packet);
			return;
		}
		jsonPacket.GetField(ref Singleton<AccountInfo>.instance.account.Crystal, packet_string.now_crystal);
		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
