/// <summary>
/// Fetches the top winners-cup leagues and replaces ArenaCupDatas.ListArenaCupLeagueInfo with one
/// ArenaCupLeagueInfo per info entry, built from its grade, grade index and rank. The list is
/// cleared only when info is present, and the callback runs after the list is rebuilt. A nonzero
/// result goes to ErrorResult and returns without touching the list.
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
		JSONObject jsonPacket = JSONObject.Create(Packet);
		int iResult = 0;
		jsonPacket.GetField(ref iResult, packet_string.result);
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult);
			return;
		}
		JSONObject jsonInfo = jsonPacket.GetField(packet_string.info);
		if (jsonInfo != null)
		{
			Singleton<ArenaCupDatas>.instance.ListArenaCupLeagueInfo.Clear();
			for (int i = 0; i < jsonInfo.Count; i++)
			{
				int iRank = 0;
				int iGrade = 0;
				int iGradeIndex = 0;
				jsonInfo[i].GetField(ref iRank, packet_string.rank);
				jsonInfo[i].GetField(ref iGrade, packet_string.winnerscup_grade);
				jsonInfo[i].GetField(ref iGradeIndex, packet_string.winnerscup_grade_index);
				Singleton<ArenaCupDatas>.instance.ListArenaCupLeagueInfo.Add(new ArenaCupLeagueInfo((ArenaCupInfo.ELeagueRank)iGrade, iGradeIndex, iRank));
			}
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)iResult);
		}
		ClearData();
	}
}
