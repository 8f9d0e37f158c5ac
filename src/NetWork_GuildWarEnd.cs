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

	/// <summary>The most stars the guard gives one attacker: 4 for an elite, 3 for a normal guard.</summary>
	public int iMaxStar { get { return is_elite ? 4 : 3; } }

	/// <summary>The battle's stars (0: lost); no more than the guard gives one attacker, less those taken before.</summary>
	public void Send(int iStar)
	{
		packet.Add(packet_string.is_elite, is_elite);
		packet.Add(packet_string.star, System.Math.Min(iStar, iMaxStar - iLoseStarByMeCount));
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

		Root.GetField(ref iTakeStar, packet_string.take_it_star);
		Root.GetField(ref Singleton<AccountInfo>.instance.account.GuildWarRemainCount, packet_string.last_att_count);

		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
