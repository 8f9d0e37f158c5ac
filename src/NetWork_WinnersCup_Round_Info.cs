using System;

/// <summary>
/// Loads the standings for one round of one league. For each participant it builds the point, rank,
/// match number and party that belong to that round.
/// </summary>
public class NetWork_WinnersCup_Round_Info : NetWork_Base
{
	public NetWork_WinnersCup_Round_Info()
	{
		packet_code = PacketCode.COMM_PROTOCOL_WINNERSCUP_ROUND_INFO;
	}

	public void Send(int winnerscup_grade, int winnerscup_grade_index, int round_param, int round)
	{
		packet.Add(packet_string.winnerscup_grade, winnerscup_grade);
		packet.Add(packet_string.winnerscup_grade_index, winnerscup_grade_index);
		packet.Add(packet_string.round_param, round_param);
		packet.Add(packet_string.round, round);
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
		JSONObject field2 = jSONObject.GetField(packet_string.round_info);
		if (field2 != null)
		{
			Singleton<ArenaCupDatas>.instance.ListUserInfo.Clear();
			int field3 = 0;
			int field4 = 0;
			int field5 = 0;
			int field6 = 0;
			field2.GetField(ref field3, packet_string.round);
			field2.GetField(ref field4, packet_string.winnerscup_grade);
			field2.GetField(ref field5, packet_string.winnerscup_grade_index);
			Singleton<ArenaCupDatas>.instance.eCurRoundState = (ArenaCupInfo.ERoundState)field3;
			Singleton<ArenaCupDatas>.instance.eLeagueRank = (ArenaCupInfo.ELeagueRank)field4;
			Singleton<ArenaCupDatas>.instance.iLeagueGrade = field5;
			// Any round other than 16, 8 or 4 is treated as the Final period.
			if (Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.RoundOf16)
			{
				Singleton<ArenaCupDatas>.instance.eCurPeriod = ArenaCupInfo.EPeriod.RoundOf16;
			}
			else if (Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.QuarterFinals)
			{
				Singleton<ArenaCupDatas>.instance.eCurPeriod = ArenaCupInfo.EPeriod.QuarterFinals;
			}
			else if (Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.SemiFinals)
			{
				Singleton<ArenaCupDatas>.instance.eCurPeriod = ArenaCupInfo.EPeriod.SemiFinals;
			}
			else
			{
				Singleton<ArenaCupDatas>.instance.eCurPeriod = ArenaCupInfo.EPeriod.Final;
			}
			// Round codes are the number of players left: 16, 8, 4 or 2. Only the round of 16
			// carries a group number here.
			if (field3 == 16)
			{
				field2.GetField(ref field6, packet_string.round_16_group);
				Singleton<ArenaCupDatas>.instance.iGroupNum = field6;
			}
			JSONObject field7 = field2.GetField(packet_string.user_info);
			if (field7 != null)
			{
				// These locals are declared outside the loop and are not reset for each user. A
				// field missing from an entry keeps the previous entry's value.
				long field8 = 0L;
				int field9 = 0;
				string field10 = string.Empty;
				int field11 = 0;
				int field12 = 0;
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
				for (int i = 0; i < field7.Count; i++)
				{
					ArenaCupUserInfo arenaCupUserInfo = new ArenaCupUserInfo();
					field7[i].GetField(ref field8, packet_string.user_seq);
					field7[i].GetField(ref field9, packet_string.db_index);
					field7[i].GetField(ref field10, packet_string.nickname);
					field7[i].GetField(ref field11, packet_string.league_grade);
					field7[i].GetField(ref field12, packet_string.last_round);
					field7[i].GetField(ref field21, packet_string.round_16_group);
					field7[i].GetField(ref field14, packet_string.round_16_rank);
					field7[i].GetField(ref field16, packet_string.round_8_match);
					field7[i].GetField(ref field18, packet_string.round_semi_final_match);
					field7[i].GetField(ref field22, packet_string.level);
					// In the round of 16 the rank comes from round_16_rank. In later rounds it
					// comes from the generic rank field.
					if (field3 != 16)
					{
						field7[i].GetField(ref field23, packet_string.rank);
					}
					arenaCupUserInfo.uid = field8;
					arenaCupUserInfo.db_index = field9;
					arenaCupUserInfo.iArenaGrade = field11;
					arenaCupUserInfo.eLastRound = (ArenaCupInfo.ERoundState)field12;
					arenaCupUserInfo.userName = field10;
					arenaCupUserInfo.iRoundOf16GroupNum = field21;
					// For the local player, the level comes from the live account and not from the
					// reply.
					if (Singleton<NetWorkObject>.instance.m_UserSeq == field8)
					{
						arenaCupUserInfo.iLevel = Singleton<AccountInfo>.instance.account.Level;
					}
					else
					{
						arenaCupUserInfo.iLevel = field22;
					}
					if (field3 == 16)
					{
						int field25 = 0;
						field7[i].GetField(ref field15, packet_string.round_16_point);
						field7[i].GetField(ref field25, packet_string.now_trophy);
						arenaCupUserInfo.iCurPoint = field15;
						arenaCupUserInfo.iCurRank = field14;
						// In the round of 16, the match number shown is the now_trophy value.
						arenaCupUserInfo.iMatchNum = field25;
					}
					else if (field3 == 8)
					{
						field7[i].GetField(ref field17, packet_string.round_8_point);
						arenaCupUserInfo.iCurPoint = field17;
						arenaCupUserInfo.iCurRank = field23;
						arenaCupUserInfo.iMatchNum = field16;
					}
					else if (field3 == 4)
					{
						field7[i].GetField(ref field19, packet_string.round_semi_final_point);
						arenaCupUserInfo.iCurPoint = field19;
						arenaCupUserInfo.iMatchNum = field18;
						arenaCupUserInfo.iCurRank = field23;
					}
					else if (field3 == 2)
					{
						field7[i].GetField(ref field20, packet_string.round_final_point);
						arenaCupUserInfo.iCurPoint = field20;
						// The final has exactly one match.
						arenaCupUserInfo.iMatchNum = 1;
						arenaCupUserInfo.iCurRank = field23;
					}
					field7[i].GetField(ref field24, packet_string.is_user_target);
					// The attack count and best score are filled only for the entry flagged as the
					// player's target. For every other entry DetailInfo is left as it is.
					if (field24 == 1)
					{
						int field26 = 0;
						int field27 = 0;
						arenaCupUserInfo.DetailInfo = new ArenaCupUserInfo.SDetailInfo();
						field7[i].GetField(ref field26, packet_string.count);
						field7[i].GetField(ref field27, packet_string.point);
						arenaCupUserInfo.DetailInfo.canAtkCount = field26;
						arenaCupUserInfo.DetailInfo.bestHitScore = field27;
					}
					JSONObject field28 = field7[i].GetField(packet_string.party);
					for (int j = 0; j < field28.Count; j++)
					{
						int field29 = 0;
						int field30 = 0;
						int field31 = 0;
						int field32 = 0;
						int field33 = 0;
						int field34 = 0;
						field28[j].GetField(ref field29, packet_string.hero_index);
						field28[j].GetField(ref field30, packet_string.party_slot);
						field28[j].GetField(ref field31, packet_string.grade);
						field28[j].GetField(ref field32, packet_string.level);
						field28[j].GetField(ref field33, packet_string.hero_ev);
						field28[j].GetField(ref field34, packet_string.deathknight_floor);
						arenaCupUserInfo.ListHeroInfo.Add(new ArenaCupUserInfo.SHeroInfo(field29, field30, field31, field32, field33, field34));
					}
					Singleton<ArenaCupDatas>.instance.ListUserInfo.Add(arenaCupUserInfo);
					// UpdateMyUserInfo runs after the entry is added to ListUserInfo, so it can
					// find the player's own entry there.
					if (field8 == Singleton<NetWorkObject>.instance.m_UserSeq)
					{
						Singleton<AccountInfo>.instance.ArenaCup.UpdateMyUserInfo();
					}
					arenaCupUserInfo.ListHeroInfo.Sort(ArenaCupUserInfo.SHeroInfo.ComparePartySlot);
				}
			}
		}
		// From the quarter-finals on, entries are sorted by match number so that opponents in the
		// same match sit next to each other.
		if (Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.QuarterFinals || Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.SemiFinals || Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.Final)
		{
			Singleton<ArenaCupDatas>.instance.ListUserInfo.Sort(ArenaCupUserInfo.CompareMatchNum);
		}
		if (Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.QuarterFinals)
		{
			// This relies on the sort above. If the first match number is above 2, the whole list
			// belongs to group 3.
			if (Singleton<ArenaCupDatas>.instance.ListUserInfo.Count > 0 && Singleton<ArenaCupDatas>.instance.ListUserInfo[0].iMatchNum > 2)
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 3;
			}
			else
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 1;
			}
		}
		if (Singleton<AccountInfo>.instance.ArenaCup.eLeagueRank != Singleton<ArenaCupDatas>.instance.eLeagueRank || Singleton<AccountInfo>.instance.ArenaCup.iLeagueGrade != Singleton<ArenaCupDatas>.instance.iLeagueGrade)
		{
			Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Visit;
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)field);
		}
		ClearData();
	}
}
