/// <summary>
/// Asks for the defence party of a guard of the own guild; SelectMember is the guard tapped, Member its record.
/// </summary>
public class NetWork_GuildWar_Guard_Info : NetWork_Base
{
	public NetWork_GuildWar_Guard_Info()
	{
		packet_code = PacketCode.COMM_PROTOCOL_GUILDWAR_GUARD_INFO;
	}

	public GuildWarMemberInfo SelectMember;
	public GuildWarGuardInfo Member;

	public void Send(long member_uid)
	{
		packet.Add(packet_string.user_seq, member_uid);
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

		Member = new GuildWarGuardInfo();
		JSONObject list = Root.GetField(packet_string.hero_list);
		for (int i = 0; list != null && i < list.Count; i++)
		{
			int iHeroIndex = 0;
			list[i].GetField(ref iHeroIndex, packet_string.hero_index);
			Member.listPartyHero.Add(iHeroIndex);
		}

		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
