/// <summary>
/// The end of a guild war battle. Primed when the attack is chosen: iLoseStarByMeCount is the stars the player
/// had already taken from the guard, is_elite whether the guard is an elite.
/// </summary>
public class NetWork_GuildWarEnd : NetWork_Base
{
	public NetWork_GuildWarEnd()
	{
		packet_code = PacketCode.COMM_PROTOCOL_GUILDWAR_END;
	}

	public int iLoseStarByMeCount;
	public bool is_elite;
	/// <summary>The stars the battle took.</summary>
	public int iTakeStar;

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

		Root.GetField(ref iTakeStar, packet_string.take_it_star);
		Root.GetField(ref Singleton<AccountInfo>.instance.account.GuildWarRemainCount, packet_string.last_att_count);

		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
