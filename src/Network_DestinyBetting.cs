/// <summary>
/// Places a dice bet of the given type. It moves the board, refreshes crystals and shows the
/// rewards.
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
		JSONObject jSONObject = JSONObject.Create(Packet);
		int field = 0;
		jSONObject.GetField(ref field, packet_string.result);
		if (field != 0)
		{
			ErrorResult((ErrorCode)field);
			return;
		}
		int field2 = 0;
		int field3 = 0;
		jSONObject.GetField(ref field2, packet_string.position);
		jSONObject.GetField(ref field3, packet_string.betting_rate);
		// The position is narrowed to short. The true argument and the betting rate are passed
		// through unchanged.
		SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshBlockInfo((short)field2, true, field3);
		RecvNetData.ReadCrystalInfo(jSONObject);
		// Rewards are added to the account before the popup shows them.
		Singleton<AccountInfo>.instance.AddRewardables(jSONObject);
		Singleton<AccountInfo>.instance.ShowPopupRewardable();
		if (netCallback != null)
		{
			netCallback((ErrorCode)field);
		}
		ClearData();
	}
}
