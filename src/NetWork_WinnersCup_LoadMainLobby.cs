using System;

/// <summary>
/// Loads the cup lobby. It works out the player's state, the round timetable, the ban picks and the
/// rewards from a single reply.
/// </summary>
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

	public override eErrorAction HandlingError(ErrorCode _code, string Packet = null)
	{
		// A round mismatch is treated as no action. The reply is still routed through
		// HandlingError, but no error handling is triggered for it.
		if (_code == ErrorCode.ERROR_WINNERSCUP_NOT_MATCH_ROUND)
		{
			return eErrorAction.None;
		}
		return base.HandlingError(_code, Packet);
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
		// The state is reset first, so a reply without status_info leaves the player as None
		// unless a later branch sets it.
		Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.None;
		JSONObject field2 = jSONObject.GetField(packet_string.status_info);
		if (field2 != null)
		{
			int field3 = 0;
			int field4 = 0;
			int field5 = 0;
			int field6 = 0;
			int field7 = 0;
			int field8 = 0;
			field2.GetField(ref field3, packet_string.round);
			field2.GetField(ref field4, packet_string.status);
			Singleton<ArenaCupDatas>.instance.eCupStatus = (ArenaCupDatas.ECupStatus)field4;
			// A round value of 100 marks the application period, and 0 means no cup is running.
			// Any other value is a live round, and it is cast directly to ERoundState.
			if (field3 == 100)
			{
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Apply;
				Singleton<ArenaCupDatas>.instance.eCurPeriod = ArenaCupInfo.EPeriod.Apply;
				Singleton<ArenaCupDatas>.instance.eLastRoundState = ArenaCupInfo.ERoundState.Apply;
			}
			else if (field3 == 0)
			{
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.None;
			}
			else
			{
				Singleton<ArenaCupDatas>.instance.eLastRoundState = (ArenaCupInfo.ERoundState)field3;
				Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Battle;
			}
			Singleton<ArenaCupDatas>.instance.eCurRoundState = (ArenaCupInfo.ERoundState)field3;
			JSONObject field9 = field2.GetField(packet_string.current_banpick);
			if (field9 != null)
			{
				field9.GetField(ref field6, packet_string.grade_5);
				field9.GetField(ref field7, packet_string.grade_4);
				// This week's ban picks are grade_5 then grade_4, in that order. Next week's picks
				// below use the same order.
				Singleton<AccountInfo>.instance.ArenaCup.SetThisWeekBanPick(field6, field7);
			}
			JSONObject field10 = field2.GetField(packet_string.next_banpick);
			if (field10 != null)
			{
				field10.GetField(ref field5, packet_string.grade_5);
				field10.GetField(ref field8, packet_string.grade_4);
				Singleton<AccountInfo>.instance.ArenaCup.SetNextWeekBanPick(field5, field8);
			}
		}
		JSONObject field11 = jSONObject.GetField(packet_string.winnerscup_time);
		if (field11 != null)
		{
			for (int i = 0; i < field11.Count; i++)
			{
				int field12 = 0;
				DateTime minValue = DateTime.MinValue;
				DateTime minValue2 = DateTime.MinValue;
				string text = string.Empty;
				field11[i].GetField(ref field12, packet_string.round);
				field11[i].GetField(ref text, packet_string.start_time);
				// An unparseable time falls back to DateTime.MinValue instead of throwing, so the
				// period is still added.
				if (!DateTime.TryParse(text, out minValue))
				{
					minValue = DateTime.MinValue;
				}
				// The same text variable is reused for end_time. If end_time is absent, it still
				// holds the start_time string.
				field11[i].GetField(ref text, packet_string.end_time);
				if (!DateTime.TryParse(text, out minValue2))
				{
					minValue2 = DateTime.MinValue;
				}
				Singleton<AccountInfo>.instance.ArenaCup.AddRoundPeriod((ArenaCupInfo.EPeriod)field12, minValue, minValue2);
			}
		}
		JSONObject field13 = jSONObject.GetField(packet_string.user_info);
		if (field13 != null)
		{
			int field14 = 0;
			int field15 = 0;
			int field16 = 0;
			int field17 = 0;
			int field18 = 0;
			int field19 = 0;
			int field20 = 0;
			int field21 = 0;
			int field22 = 0;
			int field23 = 0;
			int field24 = 0;
			field13.GetField(ref field14, packet_string.last_round);
			field13.GetField(ref field15, packet_string.winnerscup_grade);
			field13.GetField(ref field16, packet_string.winnerscup_grade_index);
			field13.GetField(ref field17, packet_string.round_16_group);
			field13.GetField(ref field18, packet_string.round_16_rank);
			field13.GetField(ref field19, packet_string.round_16_point);
			field13.GetField(ref field20, packet_string.round_8_match);
			field13.GetField(ref field21, packet_string.round_8_point);
			field13.GetField(ref field22, packet_string.round_semi_final_match);
			field13.GetField(ref field23, packet_string.round_semi_final_point);
			field13.GetField(ref field24, packet_string.round_final_point);
			Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16Point = field19;
			Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16Rank = field18;
			Singleton<AccountInfo>.instance.ArenaCup.iQuarterFinalsPoint = field21;
			Singleton<AccountInfo>.instance.ArenaCup.iSemiFinalsPoint = field23;
			Singleton<AccountInfo>.instance.ArenaCup.iFinalPoint = field24;
			Singleton<AccountInfo>.instance.ArenaCup.eLeagueRank = (ArenaCupInfo.ELeagueRank)field15;
			Singleton<AccountInfo>.instance.ArenaCup.iLeagueGrade = field16;
			Singleton<AccountInfo>.instance.ArenaCup.eLastRound = (ArenaCupInfo.ERoundState)field14;
			Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16GroupNum = field17;
			Singleton<AccountInfo>.instance.ArenaCup.iQuarterFinalsMatchNum = field20;
			Singleton<AccountInfo>.instance.ArenaCup.iSemiFinalsMatchNum = field22;
			Singleton<ArenaCupDatas>.instance.eLeagueRank = (ArenaCupInfo.ELeagueRank)field15;
			Singleton<ArenaCupDatas>.instance.iLeagueGrade = field16;
			// The order of these checks matters. An applicant becomes Registered. A player with no
			// league cannot battle. A player whose last round is behind the current round has been
			// eliminated (Failed).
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
			Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.NoApply;
		}
		if (Singleton<ArenaCupDatas>.instance.eUserState == ArenaCupDatas.EUserState.Battle)
		{
			if (Singleton<AccountInfo>.instance.ArenaCup.eLastRound == ArenaCupInfo.ERoundState.RoundOf16)
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = Singleton<AccountInfo>.instance.ArenaCup.iRoundOf16GroupNum;
			}
			else if (Singleton<AccountInfo>.instance.ArenaCup.eLastRound == ArenaCupInfo.ERoundState.QuarterFinals)
			{
				// In the quarter-finals, matches 1 and 2 are shown as group 1 and the remaining
				// matches as group 3. For example, match 3 gives group 3.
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
				Singleton<ArenaCupDatas>.instance.iGroupNum = 0;
			}
		}
		else if (Singleton<ArenaCupDatas>.instance.eUserState == ArenaCupDatas.EUserState.Failed)
		{
			// An eliminated player is shown group 1 for the round of 16 and the quarter-finals,
			// and group 0 for the later rounds.
			if (Singleton<ArenaCupDatas>.instance.eLastRoundState == ArenaCupInfo.ERoundState.RoundOf16 || Singleton<ArenaCupDatas>.instance.eLastRoundState == ArenaCupInfo.ERoundState.QuarterFinals)
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 1;
			}
			else
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 0;
			}
		}
		JSONObject field25 = jSONObject.GetField(packet_string.reward);
		if (field25 != null)
		{
			Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Clear();
			for (int j = 0; j < field25.Count; j++)
			{
				int field26 = 0;
				int field27 = 0;
				int field28 = 0;
				// The round field is read but not used. Each reward is kept only as a crystal and
				// soulstone pair.
				field25[j].GetField(ref field26, packet_string.round);
				field25[j].GetField(ref field27, packet_string.crystal);
				field25[j].GetField(ref field28, packet_string.soulstone_cnt);
				Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Add(new ArenaCupRewardItem(field27, field28));
			}
			// The server order is reversed before the rewards are displayed.
			Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Reverse(0, Singleton<ArenaCupDatas>.instance.ListArenaCupRewardItem.Count);
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)field);
		}
		ClearData();
	}
}
