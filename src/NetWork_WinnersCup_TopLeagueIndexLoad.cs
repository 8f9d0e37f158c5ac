/// <summary>
/// Loads the ranked list of top leagues. Each entry is a rank, a grade and a grade index.
/// </summary>
public class NetWork_WinnersCup_TopLeagueIndexLoad : NetWork_Base
{
	public NetWork_WinnersCup_TopLeagueIndexLoad()
	{
		packet_code = PacketCode.COMM_PROTOCOL_WINNERSCUP_TOP_LEAGUE_INDEX_LOAD;
	}

	public void Send()
	{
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
		JSONObject field2 = jSONObject.GetField(packet_string.info);
		if (field2 != null)
		{
			// The existing list is replaced only when an info array is present.
			Singleton<ArenaCupDatas>.instance.ListArenaCupLeagueInfo.Clear();
			for (int i = 0; i < field2.Count; i++)
			{
				int field3 = 0;
				int field4 = 0;
				int field5 = 0;
				field2[i].GetField(ref field3, packet_string.rank);
				field2[i].GetField(ref field4, packet_string.winnerscup_grade);
				field2[i].GetField(ref field5, packet_string.winnerscup_grade_index);
				Singleton<ArenaCupDatas>.instance.ListArenaCupLeagueInfo.Add(new ArenaCupLeagueInfo((ArenaCupInfo.ELeagueRank)field4, field5, field3));
			}
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)field);
		}
		ClearData();
	}
}
