/// <summary>
/// Asks for another user's account to visit; the visited account's seq, nickname and level are kept here.
/// </summary>
public class NetWork_Visit_User : NetWork_Base
{
	/// <summary>
	/// Recv writes these only on a successful reply.
	/// </summary>
	public long lVisitUserSeq;
	public string strVisitNickname = string.Empty;
	public int iVisitLevel;

	public NetWork_Visit_User()
	{
		packet_code = PacketCode.COMM_PROTOCOL_VISIT_USER;
	}

	public void Send(long target_user_seq, int target_user_db_index)
	{
		packet.Add(packet_string.target_user_seq, target_user_seq);
		packet.Add(packet_string.target_user_db_index, target_user_db_index);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject Root = JSONObject.Create(Packet);
		int iResult = 0;
		Root.GetField(ref iResult, packet_string.result);
		if (iResult != (int)ErrorCode.SUCCESS)
		{
			ErrorResult((ErrorCode)iResult);
			return;
		}

		// The seq comes from the reply, not from the one sent.
		Root.GetField(ref lVisitUserSeq, packet_string.target_user_seq);
		Root.GetField(ref strVisitNickname, packet_string.nickname);
		Root.GetField(ref iVisitLevel, packet_string.level);

		// The callback runs after the three fields are filled, so it can read them.
		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
