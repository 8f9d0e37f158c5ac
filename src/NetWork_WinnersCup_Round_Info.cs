/*
 * Requests one round of a winners-cup league and loads its participants into ArenaCupDatas. Send
 * passes grade, grade index, round_param and round. Recv sets the current round, league and
 * period, then rebuilds ListUserInfo with one ArenaCupUserInfo per user_info entry, taking point,
 * rank and match number from the fields for round 16, 8, 4 or 2. After that it sorts by match
 * number for the later rounds, picks the quarterfinal group, flags Visit when the league is not
 * the player's own, and then calls the callback and ClearData.
 */
using System;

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
		JSONObject jsonPacket = JSONObject.Create(Packet);
		int iResult = 0;
		jsonPacket.GetField(ref iResult, packet_string.result);
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult);
			return;
		}
		JSONObject jsonRoundInfo = jsonPacket.GetField(packet_string.round_info);
		if (jsonRoundInfo != null)
		{
			// ListUserInfo is emptied only when round_info is present; otherwise the old list
			// stays and is still sorted below.
			Singleton<ArenaCupDatas>.instance.ListUserInfo.Clear();
			int iRound = 0;
			int iGrade = 0;
			int iGradeIndex = 0;
			int iGroupNum = 0;
			jsonRoundInfo.GetField(ref iRound, packet_string.round);
			jsonRoundInfo.GetField(ref iGrade, packet_string.winnerscup_grade);
			jsonRoundInfo.GetField(ref iGradeIndex, packet_string.winnerscup_grade_index);
			Singleton<ArenaCupDatas>.instance.eCurRoundState = (ArenaCupInfo.ERoundState)iRound;
			Singleton<ArenaCupDatas>.instance.eLeagueRank = (ArenaCupInfo.ELeagueRank)iGrade;
			Singleton<ArenaCupDatas>.instance.iLeagueGrade = iGradeIndex;
			// Round of 16, quarterfinals and semifinals map to their own periods; every other
			// round state, including unexpected values, falls to the Final period.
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
			// Only round 16 reads a group number here; for other rounds iGroupNum is set further
			// down for quarterfinals or otherwise keeps its old value.
			if (iRound == 16)
			{
				jsonRoundInfo.GetField(ref iGroupNum, packet_string.round_16_group);
				Singleton<ArenaCupDatas>.instance.iGroupNum = iGroupNum;
			}
			JSONObject jsonUserInfo = jsonRoundInfo.GetField(packet_string.user_info);
			if (jsonUserInfo != null)
			{
				long lUserSeq = 0L;
				int iDBIndex = 0;
				string strNickname = string.Empty;
				int iArenaGrade = 0;
				int iLastRound = 0;
				int iRoundOf16Rank = 0;
				int iRoundOf16Point = 0;
				int iQuarterFinalsMatch = 0;
				int iQuarterFinalsPoint = 0;
				int iSemiFinalsMatch = 0;
				int iSemiFinalsPoint = 0;
				int iFinalPoint = 0;
				int iRoundOf16Group = 0;
				int iLevel = 0;
				int iRank = 0;
				int iIsUserTarget = 0;
				for (int i = 0; i < jsonUserInfo.Count; i++)
				{
					ArenaCupUserInfo arenaCupUserInfo = new ArenaCupUserInfo();
					jsonUserInfo[i].GetField(ref lUserSeq, packet_string.user_seq);
					jsonUserInfo[i].GetField(ref iDBIndex, packet_string.db_index);
					jsonUserInfo[i].GetField(ref strNickname, packet_string.nickname);
					jsonUserInfo[i].GetField(ref iArenaGrade, packet_string.league_grade);
					jsonUserInfo[i].GetField(ref iLastRound, packet_string.last_round);
					jsonUserInfo[i].GetField(ref iRoundOf16Group, packet_string.round_16_group);
					jsonUserInfo[i].GetField(ref iRoundOf16Rank, packet_string.round_16_rank);
					jsonUserInfo[i].GetField(ref iQuarterFinalsMatch, packet_string.round_8_match);
					jsonUserInfo[i].GetField(ref iSemiFinalsMatch, packet_string.round_semi_final_match);
					jsonUserInfo[i].GetField(ref iLevel, packet_string.level);
					// The generic rank field is read only outside round 16, which uses
					// round_16_rank instead.
					if (iRound != 16)
					{
						jsonUserInfo[i].GetField(ref iRank, packet_string.rank);
					}
					arenaCupUserInfo.uid = lUserSeq;
					arenaCupUserInfo.db_index = iDBIndex;
					arenaCupUserInfo.iArenaGrade = iArenaGrade;
					arenaCupUserInfo.eLastRound = (ArenaCupInfo.ERoundState)iLastRound;
					arenaCupUserInfo.userName = strNickname;
					arenaCupUserInfo.iRoundOf16GroupNum = iRoundOf16Group;
					// The player's own entry shows the local account's level, not the level in the
					// packet.
					if (Singleton<NetWorkObject>.instance.m_UserSeq == lUserSeq)
					{
						arenaCupUserInfo.iLevel = Singleton<AccountInfo>.instance.account.Level;
					}
					else
					{
						arenaCupUserInfo.iLevel = iLevel;
					}
					if (iRound == 16)
					{
						int iTrophy = 0;
						jsonUserInfo[i].GetField(ref iRoundOf16Point, packet_string.round_16_point);
						jsonUserInfo[i].GetField(ref iTrophy, packet_string.now_trophy);
						arenaCupUserInfo.iCurPoint = iRoundOf16Point;
						arenaCupUserInfo.iCurRank = iRoundOf16Rank;
						// In round 16, iMatchNum holds the trophy count rather than a match
						// number.
						arenaCupUserInfo.iMatchNum = iTrophy;
					}
					else if (iRound == 8)
					{
						jsonUserInfo[i].GetField(ref iQuarterFinalsPoint, packet_string.round_8_point);
						arenaCupUserInfo.iCurPoint = iQuarterFinalsPoint;
						arenaCupUserInfo.iCurRank = iRank;
						arenaCupUserInfo.iMatchNum = iQuarterFinalsMatch;
					}
					else if (iRound == 4)
					{
						jsonUserInfo[i].GetField(ref iSemiFinalsPoint, packet_string.round_semi_final_point);
						arenaCupUserInfo.iCurPoint = iSemiFinalsPoint;
						arenaCupUserInfo.iMatchNum = iSemiFinalsMatch;
						arenaCupUserInfo.iCurRank = iRank;
					}
					else if (iRound == 2)
					{
						jsonUserInfo[i].GetField(ref iFinalPoint, packet_string.round_final_point);
						arenaCupUserInfo.iCurPoint = iFinalPoint;
						// The final has one match, so iMatchNum is fixed at 1.
						arenaCupUserInfo.iMatchNum = 1;
						arenaCupUserInfo.iCurRank = iRank;
					}
					jsonUserInfo[i].GetField(ref iIsUserTarget, packet_string.is_user_target);
					// Only an entry whose is_user_target is 1 gets a new DetailInfo holding its
					// attack count and best score.
					if (iIsUserTarget == 1)
					{
						int iAtkCount = 0;
						int iBestScore = 0;
						arenaCupUserInfo.DetailInfo = new ArenaCupUserInfo.SDetailInfo();
						jsonUserInfo[i].GetField(ref iAtkCount, packet_string.count);
						jsonUserInfo[i].GetField(ref iBestScore, packet_string.point);
						arenaCupUserInfo.DetailInfo.canAtkCount = iAtkCount;
						arenaCupUserInfo.DetailInfo.bestHitScore = iBestScore;
					}
					JSONObject jsonParty = jsonUserInfo[i].GetField(packet_string.party);
					// The party field must be present on every entry, because Count is read on it
					// without a null check.
					for (int j = 0; j < jsonParty.Count; j++)
					{
						int iHeroIndex = 0;
						int iPartySlot = 0;
						int iHeroGrade = 0;
						int iHeroLevel = 0;
						int iHeroEv = 0;
						int iDeathKnightFloor = 0;
						jsonParty[j].GetField(ref iHeroIndex, packet_string.hero_index);
						jsonParty[j].GetField(ref iPartySlot, packet_string.party_slot);
						jsonParty[j].GetField(ref iHeroGrade, packet_string.grade);
						jsonParty[j].GetField(ref iHeroLevel, packet_string.level);
						jsonParty[j].GetField(ref iHeroEv, packet_string.hero_ev);
						jsonParty[j].GetField(ref iDeathKnightFloor, packet_string.deathknight_floor);
						arenaCupUserInfo.ListHeroInfo.Add(new ArenaCupUserInfo.SHeroInfo(iHeroIndex, iPartySlot, iHeroGrade, iHeroLevel, iHeroEv, iDeathKnightFloor));
					}
					Singleton<ArenaCupDatas>.instance.ListUserInfo.Add(arenaCupUserInfo);
					if (lUserSeq == Singleton<NetWorkObject>.instance.m_UserSeq)
					{
						// UpdateMyUserInfo runs once the player's own entry has been added to the
						// list.
						Singleton<AccountInfo>.instance.ArenaCup.UpdateMyUserInfo();
					}
					// Sorting after Add still changes the stored entry, because the list holds
					// this same object.
					arenaCupUserInfo.ListHeroInfo.Sort(ArenaCupUserInfo.SHeroInfo.ComparePartySlot);
				}
			}
		}
		if (Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.QuarterFinals || Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.SemiFinals || Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.Final)
		{
			// For quarterfinals, semifinals and the final, the list is ordered by CompareMatchNum,
			// and the first entry's match number is used below.
			Singleton<ArenaCupDatas>.instance.ListUserInfo.Sort(ArenaCupUserInfo.CompareMatchNum);
		}
		if (Singleton<ArenaCupDatas>.instance.eCurRoundState == ArenaCupInfo.ERoundState.QuarterFinals)
		{
			// The first entry's match number picks the group: above 2 gives group 3, otherwise
			// group 1, and an empty list also gives group 1. For example, a first match number of
			// 4 gives iGroupNum 3.
			if (Singleton<ArenaCupDatas>.instance.ListUserInfo.Count > 0 && Singleton<ArenaCupDatas>.instance.ListUserInfo[0].iMatchNum > 2)
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 3;
			}
			else
			{
				Singleton<ArenaCupDatas>.instance.iGroupNum = 1;
			}
		}
		// Visit marks that the round shown belongs to a league other than the account's own.
		if (Singleton<AccountInfo>.instance.ArenaCup.eLeagueRank != Singleton<ArenaCupDatas>.instance.eLeagueRank || Singleton<AccountInfo>.instance.ArenaCup.iLeagueGrade != Singleton<ArenaCupDatas>.instance.iLeagueGrade)
		{
			Singleton<ArenaCupDatas>.instance.eUserState = ArenaCupDatas.EUserState.Visit;
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)iResult);
		}
		ClearData();
	}
}
