/*
 * Loads the winners-cup main lobby and derives the player's cup state from it, storing results in
 * the shared AccountInfo.ArenaCup and ArenaCupDatas singletons. Recv resets eUserState to None,
 * then applies status_info (round, cup status, this and next week's ban picks), the round periods,
 * the player's own user_info and the reward table. The user state is settled in steps: the round
 * sets Apply, None or Battle; user_info then refines it to Registered, CantBattle or Failed, or
 * its absence yields NoApply; and the resulting state chooses iGroupNum. Each block is skipped
 * when its JSON field is missing, leaving earlier values untouched.
 */
using System;

public class NetWork_WinnersCup_LoadMainLobby : NetWork_Base
{
	public NetWork_WinnersCup_LoadMainLobby()
	{
		packet_code = PacketCode.COMM_PROTOCOL_WINNERSCUP_MAINLOBBY;
	}

	public void Send()
	{
		Singleton<NetWorkObject>.instance.Send(this);
	}

	/// <summary>
	/// ERROR_WINNERSCUP_NOT_MATCH_ROUND is answered with eErrorAction.None; every other code goes
	/// to the base handling.
	/// </summary>
	public override eErrorAction HandlingError(ErrorCode _code, string Packet = null)
	{
		if (_code == ErrorCode.ERROR_WINNERSCUP_NOT_MATCH_ROUND)
		{
			return eErrorAction.None;
		}
		return base.HandlingError(_code, Packet);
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
		// Reset first so the state from a previous lobby load does not carry over; every later
		// branch starts from this value.
		Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.None;
		JSONObject jsonStatus = jsonPacket.GetField(packet_string.status_info);
		if (jsonStatus != null)
		{
			int iRound = 0;
			int iStatus = 0;
			int iNextGrade5 = 0;
			int iThisGrade5 = 0;
			int iThisGrade4 = 0;
			int iNextGrade4 = 0;
			jsonStatus.GetField(ref iRound, packet_string.round);
			jsonStatus.GetField(ref iStatus, packet_string.status);
			Singleton<ArenaCupDatas>.instance.eCupStatus = (ArenaCupDatas.ECupStatus)iStatus;
			// A round value of 100 is treated as the apply phase, so the period and the last round
			// state are set to Apply along with the user state.
			if (iRound == 100)
			{
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Apply;
				Singleton<ArenaCupDatas>.instance.eCurPeriod = ArenaCupInfo.EPeriod.Apply;
				Singleton<ArenaCupDatas>.instance.eLastRoundState = ArenaCupInfo.ERoundState.Apply;
			}
			else if (iRound == 0)
			{
				// Round 0 keeps the user state None and leaves eLastRoundState at whatever it held
				// before.
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.None;
			}
			else
			{
				// Any other round is cast directly to ERoundState and makes the player a battler
				// until user_info says otherwise.
				Singleton<ArenaCupDatas>.instance.eLastRoundState = (ArenaCupInfo.ERoundState)iRound;
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Battle;
			}
			// The current round state is set for every round value, including 100 and 0.
			Singleton<ArenaCupDatas>.instance.eCurRoundState = (ArenaCupInfo.ERoundState)iRound;
			JSONObject jsonThisBanpick = jsonStatus.GetField(packet_string.current_banpick);
			if (jsonThisBanpick != null)
			{
				jsonThisBanpick.GetField(ref iThisGrade5, packet_string.grade_5);
				jsonThisBanpick.GetField(ref iThisGrade4, packet_string.grade_4);
				Singleton<AccountInfo>.instance.ArenaCup.SetThisWeekBanPick(iThisGrade5, iThisGrade4);
			}
			JSONObject jsonNextBanpick = jsonStatus.GetField(packet_string.next_banpick);
			if (jsonNextBanpick != null)
			{
				jsonNextBanpick.GetField(ref iNextGrade5, packet_string.grade_5);
				jsonNextBanpick.GetField(ref iNextGrade4, packet_string.grade_4);
				Singleton<AccountInfo>.instance.ArenaCup.SetNextWeekBanPick(iNextGrade5, iNextGrade4);
			}
		}
		JSONObject jsonCupTime = jsonPacket.GetField(packet_string.winnerscup_time);
		if (jsonCupTime != null)
		{
			for (int i = 0; i < jsonCupTime.Count; i++)
			{
				int iPeriod = 0;
				DateTime dtStart = DateTime.MinValue;
				DateTime dtEnd = DateTime.MinValue;
				string strTime = string.Empty;
				// The round field of each time entry is read as an EPeriod, not as an ERoundState.
				jsonCupTime[i].GetField(ref iPeriod, packet_string.round);
				jsonCupTime[i].GetField(ref strTime, packet_string.start_time);
				// An empty or unparsable start_time falls back to DateTime.MinValue instead of
				// failing the packet.
				if (!DateTime.TryParse(strTime, out dtStart))
				{
					dtStart = DateTime.MinValue;
				}
				// The same string is reused for end_time. If end_time is absent, it still
				// holds the start_time string.
				jsonCupTime[i].GetField(ref strTime, packet_string.end_time);
				if (!DateTime.TryParse(strTime, out dtEnd))
				{
					dtEnd = DateTime.MinValue;
				}
				Singleton<AccountInfo>.instance.ArenaCup.AddRoundPeriod((ArenaCupInfo.EPeriod)iPeriod, dtStart, dtEnd);
			}
		}
		JSONObject jsonUserInfo = jsonPacket.GetField(packet_string.user_info);
		if (jsonUserInfo != null)
		{
			int iLastRound = 0;
			int iGrade = 0;
			int iGradeIndex = 0;
			int iRoundOf16Group = 0;
			int iRoundOf16Rank = 0;
			int iRoundOf16Point = 0;
			int iQuarterFinalsMatch = 0;
			int iQuarterFinalsPoint = 0;
			int iSemiFinalsMatch = 0;
			int iSemiFinalsPoint = 0;
			int iFinalPoint = 0;
			jsonUserInfo.GetField(ref iLastRound, packet_string.last_round);
			jsonUserInfo.GetField(ref iGrade, packet_string.winnerscup_grade);
			jsonUserInfo.GetField(ref iGradeIndex, packet_string.winnerscup_grade_index);
			jsonUserInfo.GetField(ref iRoundOf16Group, packet_string.round_16_group);
			jsonUserInfo.GetField(ref iRoundOf16Rank, packet_string.round_16_rank);
			jsonUserInfo.GetField(ref iRoundOf16Point, packet_string.round_16_point);
			jsonUserInfo.GetField(ref iQuarterFinalsMatch, packet_string.round_8_match);
			jsonUserInfo.GetField(ref iQuarterFinalsPoint, packet_string.round_8_point);
			jsonUserInfo.GetField(ref iSemiFinalsMatch, packet_string.round_semi_final_match);
			jsonUserInfo.GetField(ref iSemiFinalsPoint, packet_string.round_semi_final_point);
			jsonUserInfo.GetField(ref iFinalPoint, packet_string.round_final_point);
			// The same grade and grade index go to both AccountInfo.ArenaCup and ArenaCupDatas, so
			// after a lobby load the viewed league equals the player's own and no Visit state
			// arises.
			Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16Point = iRoundOf16Point;
			Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16Rank = iRoundOf16Rank;
			Singleton<AccountInfo>.instance.ArenaCup.iQuarterFinalsPoint = iQuarterFinalsPoint;
			Singleton<AccountInfo>.instance.ArenaCup.iSemiFinalsPoint = iSemiFinalsPoint;
			Singleton<AccountInfo>.instance.ArenaCup.iFinalPoint = iFinalPoint;
			Singleton<AccountInfo>.instance.ArenaCup.eLeagueRank = (ArenaCupInfo.ELeagueRank)iGrade;
			Singleton<AccountInfo>.instance.ArenaCup.iLeagueGrade = iGradeIndex;
			Singleton<AccountInfo>.instance.ArenaCup.eLastRound = (ArenaCupInfo.ERoundState)iLastRound;
			Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16GroupNum = iRoundOf16Group;
			Singleton<AccountInfo>.instance.ArenaCup.iQuarterFinalsMatchNum = iQuarterFinalsMatch;
			Singleton<AccountInfo>.instance.ArenaCup.iSemiFinalsMatchNum = iSemiFinalsMatch;
			Singleton<ArenaCupDatas>.instance.eLeagueRank = (ArenaCupInfo.ELeagueRank)iGrade;
			Singleton<ArenaCupDatas>.instance.iLeagueGrade = iGradeIndex;
			// Order matters: a player still in Apply becomes Registered; otherwise a BIT_NONE
			// league rank means CantBattle, and a last round that differs from the cup's last
			// round state means Failed. If none of these match, the round-derived state stays.
			if (Singleton<ArenaCupDatas>.instance.eUserState == ArenaCupDatas.EUserState.Apply)
			{
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Registered;
			}
			else if (Singleton<AccountInfo>.instance.ArenaCup.eLeagueRank == ArenaCupInfo.ELeagueRank.BIT_NONE)
			{
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.CantBattle;
			}
			else if (Singleton<AccountInfo>.instance.ArenaCup.eLastRound != Singleton<ArenaCupDatas>.instance.eLastRoundState)
			{
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Failed;
			}
		}
		else if (Singleton<ArenaCupDatas>.instance.eLastRoundState != 0 && Singleton<ArenaCupDatas>.instance.eLastRoundState != ArenaCupInfo.ERoundState.Apply)
		{
			// Reached only without user_info. A last round state that is neither zero nor Apply
			// marks the player as not applied, and it is the stored eLastRoundState that is
			// checked, which this reply may not have updated.
			Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.NoApply;
		}
		if (Singleton<ArenaCupDatas>.instance.eUserState == ArenaCupDatas.EUserState.Battle)
		{
			if (Singleton<AccountInfo>.instance.ArenaCup.eLastRound == ArenaCupInfo.ERoundState.RoundOf16)
			{
				// In the round of 16 the group comes straight from the player's own group number.
				Singleton<ArenaCupDatas>.instance.iGroupNum = Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16GroupNum;
			}
			else if (Singleton<AccountInfo>.instance.ArenaCup.eLastRound == ArenaCupInfo.ERoundState.QuarterFinals)
			{
				// Quarterfinal matches 1 and 2 map to group 1 and higher matches to group 3; for
				// example, match 3 gives iGroupNum 3.
				if (Singleton<AccountInfo>.instance.ArenaCup.iQuarterFinalsMatchNum <= 2)
				{
					Singleton<ArenaCupDatas>.instance.iGroupNum = 1;
				}
				else
				{
					Singleton<ArenaCupDatas>.instance.iGroupNum = 3;
				}
			}
			else
			{
				// Any other last round uses group 0.
				Singleton<ArenaCupDatas>.instance.iGroupNum = 0;
			}
		}
		else if (Singleton<ArenaCupDatas>.instance.eUserState == ArenaCupDatas.EUserState.Failed)
		{
			// A player who failed in the round of 16 or the quarterfinals shows group 1; any other
			// round shows group 0.
			if (Singleton<ArenaCupDatas>.instance.eLastRoundState == ArenaCupInfo.ERoundState.RoundOf16 || Singleton<ArenaCupDatas>.instance.eLastRoundState == ArenaCupInfo.ERoundState.QuarterFinals)
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 1;
			}
			else
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 0;
			}
		}
		JSONObject jsonReward = jsonPacket.GetField(packet_string.reward);
		if (jsonReward != null)
		{
			// Cleared only when reward is present, so a reply without it keeps the previous reward
			// list.
			Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Clear();
			for (int j = 0; j < jsonReward.Count; j++)
			{
				int iRewardRound = 0;
				int iCrystal = 0;
				int iSoulstone = 0;
				jsonReward[j].GetField(ref iRewardRound, packet_string.round);
				jsonReward[j].GetField(ref iCrystal, packet_string.crystal);
				jsonReward[j].GetField(ref iSoulstone, packet_string.soulstone_cnt);
				// Only the crystal and soulstone amounts are stored, so an entry's position in the
				// list is all that ties it to its round.
				Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Add(new ArenaCupRewardItem(iCrystal, iSoulstone));
			}
			// Reversing the whole list flips the server's order; entries A, B, C become C, B, A.
			Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Reverse(0, Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Count);
		}
		// The callback runs only after all the state above is updated, and ClearData follows it.
		if (netCallback != null)
		{
			netCallback((ErrorCode)iResult);
		}
		ClearData();
	}
}
