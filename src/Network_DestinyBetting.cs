/// <summary>
/// Places a destiny dice bet of the given type and applies the reply. The returned position and
/// betting rate refresh that board block, crystal info and rewardables are read from the same
/// packet, and the reward popup is shown before the callback runs.
/// </summary>
public class Network_DestinyBetting : NetWork_Base
{
	public Network_DestinyBetting()
	{
		packet_code = PacketCode.COMM_PROTOCOL_DESTINY_BETTING;
	}

	public void Send(int betting_type)
	{
		packet.Add(packet_string.betting_type, betting_type);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject jsonPacket = JSONObject.Create(Packet);
		int iResult = 0;
		jsonPacket.GetField(ref iResult, packet_string.result);
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult);
			return;
		}
		int iPosition = 0;
		int iBettingRate = 0;
		jsonPacket.GetField(ref iPosition, packet_string.position);
		jsonPacket.GetField(ref iBettingRate, packet_string.betting_rate);
		// The position is narrowed to short for RefreshBlockInfo.
		SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshBlockInfo((short)iPosition, true, iBettingRate);
		RecvNetData.ReadCrystalInfo(jsonPacket);
		Singleton<AccountInfo>.instance.AddRewardables(jsonPacket);
		Singleton<AccountInfo>.instance.ShowPopupRewardable();
		if (netCallback != null)
		{
			netCallback((ErrorCode)iResult);
		}
		ClearData();
	}
}
