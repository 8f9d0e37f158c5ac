/// <summary>
/// Fetches the full tournament bracket for one league, given as a grade and an index within that
/// grade, and stores it in the shared cup data.
/// </summary>
internal class NetWork_WinnersCup_League_Total_Result : NetWork_Base
{
	public NetWork_WinnersCup_League_Total_Result()
	{
		packet_code = PacketCode.COMM_PROTOCOL_WINNERSCUP_LEAGUE_TOTAL_RESULT;
	}

	public void Send(int winnerscup_grade, int winnerscup_grade_index)
	{
		packet.Add(packet_string.winnerscup_grade, winnerscup_grade);
		packet.Add(packet_string.winnerscup_grade_index, winnerscup_grade_index);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject jSONObject = JSONObject.Create(Packet);
		int field = 0;
		// A non-zero result is an error code. It is handed to ErrorResult, and nothing in the
		// shared state is touched.
		jSONObject.GetField(ref field, packet_string.result);
		if (field != 0)
		{
			ErrorResult((ErrorCode)field);
			return;
		}
		int field2 = 0;
		int field3 = 0;
		jSONObject.GetField(ref field2, packet_string.winnerscup_grade);
		jSONObject.GetField(ref field3, packet_string.winnerscup_grade_index);
		Singleton<ArenaCupDatas>.instance.eLeagueRank = (ArenaCupInfo.ELeagueRank)field2;
		Singleton<ArenaCupDatas>.instance.iLeagueGrade = field3;
		// If the league being viewed is not the player's own league, the player becomes a
		// spectator (Visit) for this screen.
		if (Singleton<AccountInfo>.instance.ArenaCup.eLeagueRank != Singleton<ArenaCupDatas>.instance.eLeagueRank || Singleton<AccountInfo>.instance.ArenaCup.iLeagueGrade != Singleton<ArenaCupDatas>.instance.iLeagueGrade)
		{
			Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Visit;
		}
		JSONObject field4 = jSONObject.GetField(packet_string.info);
		if (field4 != null)
		{
			// The list is cleared only when an info array is present. If the reply has no info
			// array, the previous bracket stays in place.
			Singleton<ArenaCupDatas>.instance.ListTournamentItemInfo.Clear();
			for (int i = 0; i < field4.Count; i++)
			{
				long field5 = 0L;
				string field6 = string.Empty;
				int field7 = 0;
				int field8 = 0;
				int field9 = 0;
				int field10 = 0;
				int field11 = 0;
				field4[i].GetField(ref field5, packet_string.user_seq);
				field4[i].GetField(ref field6, packet_string.nickname);
				field4[i].GetField(ref field8, packet_string.round_16_group);
				field4[i].GetField(ref field9, packet_string.round_8_match);
				field4[i].GetField(ref field10, packet_string.round_semi_final_match);
				field4[i].GetField(ref field7, packet_string.last_round);
				field4[i].GetField(ref field11, packet_string.now_trophy);
				TournamentUserInfo tournamentUserInfo = new TournamentUserInfo();
				tournamentUserInfo.uid = field5;
				tournamentUserInfo.userName = field6;
				tournamentUserInfo.iSemiFinalsMatchNum = field10;
				tournamentUserInfo.iQuarterFinalsMatchNum = field9;
				tournamentUserInfo.iRoundOf16GroupNum = field8;
				tournamentUserInfo.iTrophyPoint = field11;
				tournamentUserInfo.lastRound = (ArenaCupInfo.ERoundState)field7;
				Singleton<ArenaCupDatas>.instance.ListTournamentItemInfo.Add(tournamentUserInfo);
			}
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)field);
		}
		// ClearData runs after the callback, so the callback still sees this request's data.
		ClearData();
	}
}
