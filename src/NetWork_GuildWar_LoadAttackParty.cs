/// <summary>
/// Chooses a guard of another guild to attack: its defence party becomes the account's enemy party.
/// </summary>
public class NetWork_GuildWar_LoadAttackParty : NetWork_Base
{
	public NetWork_GuildWar_LoadAttackParty()
	{
		packet_code = PacketCode.COMM_PROTOCOL_GUILDWAR_LOADATTACK_PARTY;
	}

	public void Send(long target_user_seq, bool is_bot)
	{
		packet.Add(packet_string.target_user_seq, target_user_seq);
		packet.Add(packet_string.is_bot, is_bot);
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

		EnemyPartyInfo party = Singleton<AccountInfo>.instance.EnemyParty;
		party.Heroes.Clear();
		JSONObject list = Root.GetField(packet_string.hero_list);
		// Every slot of the fixed-length HeroSeq is reset, so a shorter list leaves the remaining
		// slots at 0 and entries past its length are ignored. With 5 slots and 3 heroes, slots 3
		// and 4 stay 0.
		for (int i = 0; i < party.HeroSeq.Length; i++)
		{
			party.HeroSeq[i] = 0;
			if (list == null || i >= list.Count)
				continue;
			// Only the hero index is read; the rest keeps HeroInfo's defaults (level and grade 1).
			// A repeated seq overwrites the earlier hero in Heroes.
			HeroInfo hero = new HeroInfo();
			list[i].GetField(ref party.HeroSeq[i], packet_string.hero_seq);
			list[i].GetField(ref hero.heroIndex, packet_string.hero_index);
			party.Heroes[party.HeroSeq[i]] = hero;
		}

		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
