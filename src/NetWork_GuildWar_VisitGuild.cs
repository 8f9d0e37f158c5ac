/// <summary>
/// Visits a guild of the guild war: its guards come into the map's ListEnemyMembers, with the stars the own
/// guild took from it (StealStar) and lost to it (LoseStar).
/// </summary>
public class NetWork_GuildWar_VisitGuild : NetWork_Base
{
	public NetWork_GuildWar_VisitGuild()
	{
		packet_code = PacketCode.COMM_PROTOCOL_GUIDLWAR_VISIT_GUILD;
	}

	UIGuildWarMap WarMap;

	/// <summary>The team numbers are one-based.</summary>
	public void Send(long my_guild_seq, int my_team, long target_guild_seq, int target_team, UIGuildWarMap caller)
	{
		WarMap = caller;
		packet.Add(packet_string.attack_guild_seq, my_guild_seq);
		packet.Add(packet_string.attack_team_index, my_team);
		packet.Add(packet_string.defence_guild_seq, target_guild_seq);
		packet.Add(packet_string.defence_team_index, target_team);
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

		WarMap.ListEnemyMembers.Clear();
		JSONObject list = Root.GetField(packet_string.member);
		for (int i = 0; list != null && i < list.Count; i++)
			WarMap.ListEnemyMembers.Add(GuildWarMemberInfo.Parse(list[i]));
		Root.GetField(ref WarMap.StealStar, packet_string.take_it_star);
		Root.GetField(ref WarMap.LoseStar, packet_string.take_leave_star);
		Root.GetField(ref WarMap.EnemyHasStar, packet_string.guildwar_star);

		WarMap = null;
		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
