/// <summary>
/// Asks the server for one winners-cup league's overall results by grade and grade index, then
/// rebuilds the shared tournament list in ArenaCupDatas from the reply. Recv records the league
/// being viewed and marks the user as a visitor when it differs from the account's own league. It
/// then replaces ListTournamentItemInfo with one TournamentUserInfo per info entry, and only after
/// that calls the callback and ClearData. A nonzero result goes to ErrorResult and returns before
/// this method changes any shared state.
/// </summary>
internal class NetWork_WinnersCup_League_Total_Result : NetWork_Base
{
	public NetWork_WinnersCup_League_Total_Result()
	{
		packet_code = PacketCode.COMM_PROTOCOL_WINNERSCUP_LEAGUE_TOTAL_RESULT;
	}

	public void Send(int winnerscup_grade, int winnerscup_grade_index)
	{
		// Recv takes the grade and grade index from the reply's fields, not from these arguments.
		packet.Add(packet_string.winnerscup_grade, winnerscup_grade);
		packet.Add(packet_string.winnerscup_grade_index, winnerscup_grade_index);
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
		int iGrade = 0;
		int iGradeIndex = 0;
		jsonPacket.GetField(ref iGrade, packet_string.winnerscup_grade);
		jsonPacket.GetField(ref iGradeIndex, packet_string.winnerscup_grade_index);
		Singleton<ArenaCupDatas>.instance.eLeagueRank = (ArenaCupInfo.ELeagueRank)iGrade;
		Singleton<ArenaCupDatas>.instance.iLeagueGrade = iGradeIndex;
		// Visit only flags viewing a league other than the account's own; when the league matches,
		// eUserState keeps whatever value it already had.
		if (Singleton<AccountInfo>.instance.ArenaCup.eLeagueRank != Singleton<ArenaCupDatas>.instance.eLeagueRank || Singleton<AccountInfo>.instance.ArenaCup.iLeagueGrade != Singleton<ArenaCupDatas>.instance.iLeagueGrade)
		{
			Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Visit;
		}
		JSONObject jsonInfo = jsonPacket.GetField(packet_string.info);
		if (jsonInfo != null)
		{
			// The list is cleared only when info is present, so a reply without it leaves the
			// previous tournament entries in place.
			Singleton<ArenaCupDatas>.instance.ListTournamentItemInfo.Clear();
			for (int i = 0; i < jsonInfo.Count; i++)
			{
				// These locals are declared inside the loop, so each entry starts from zero or
				// empty and a field missing from one entry never takes the previous entry's value.
				long lUserSeq = 0L;
				string strNickname = string.Empty;
				int iLastRound = 0;
				int iRoundOf16Group = 0;
				int iQuarterFinalsMatch = 0;
				int iSemiFinalsMatch = 0;
				int iTrophy = 0;
				jsonInfo[i].GetField(ref lUserSeq, packet_string.user_seq);
				jsonInfo[i].GetField(ref strNickname, packet_string.nickname);
				jsonInfo[i].GetField(ref iRoundOf16Group, packet_string.round_16_group);
				jsonInfo[i].GetField(ref iQuarterFinalsMatch, packet_string.round_8_match);
				jsonInfo[i].GetField(ref iSemiFinalsMatch, packet_string.round_semi_final_match);
				jsonInfo[i].GetField(ref iLastRound, packet_string.last_round);
				jsonInfo[i].GetField(ref iTrophy, packet_string.now_trophy);
				TournamentUserInfo tournamentUserInfo = new TournamentUserInfo();
				tournamentUserInfo.uid = lUserSeq;
				tournamentUserInfo.userName = strNickname;
				tournamentUserInfo.iSemiFinalsMatchNum = iSemiFinalsMatch;
				tournamentUserInfo.iQuarterFinalsMatchNum = iQuarterFinalsMatch;
				tournamentUserInfo.iRoundOf16GroupNum = iRoundOf16Group;
				tournamentUserInfo.iTrophyPoint = iTrophy;
				tournamentUserInfo.lastRound = (ArenaCupInfo.ERoundState)iLastRound;
				Singleton<ArenaCupDatas>.instance.ListTournamentItemInfo.Add(tournamentUserInfo);
			}
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)iResult);
		}
		ClearData();
	}
}
