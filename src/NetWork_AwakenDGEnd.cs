/*
 * Reports the end of an awaken dungeon run and applies the reply to the shared account state. Send
 * clears the previous result fields, adds the map, arena and 1-based hero keys, passes itself to
 * the current calculate game, and sends. Recv rolls back or clears BattleGain depending on the
 * result, then writes gold, key, crystal, level, hero and item data into AccountInfo. It also
 * resets the constellation counters when the clear record's start time is a day or more from
 * server time. It fills IsLucky and the mail indices for the caller's callback, then clears the
 * packet.
 */
using UnityEngine;

class NetWork_AwakenDGEnd : NetWork_Base
{
	// 결과
	public bool IsLucky;

	/// <summary>
	/// Amounts gained in this run, read from the reply's awakenmode object.
	/// </summary>
	public int IncGold;
	public int IncKey;
	public int IncCrystal;
	public ItemInfo GetItem;
	/// <summary>
	/// Mail index for the reward item; it stays 0 unless the reply's bmsg flag is 1.
	/// </summary>
	public int iGetItemMail;
	public ItemInfo FirstClearItem;
	public int iFirstItemMail;

	// 생성자
	public NetWork_AwakenDGEnd()
	{
		packet_code = PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_END;
	}

	public override eErrorAction HandlingError(ErrorCode _code, string Packet = null)
	{
		// 이 주에 해당 레벨의 던전에 도전한 적 없을 시
		if (_code == ErrorCode.ERROR_Not_AwakenDungeon_Week)
		{
			// For this code the player gets a confirm popup whose result returns to the lobby, and
			// None is returned so no restart or exit follows.
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, PopupResult_ReturnLobby, null, NetWork_Base.GetNetErrorMessage(_code));	// 강제 로비로
			return eErrorAction.None;
		}
		// 해킹 했으니 다시 로그인
		else if (_code == ErrorCode.ERROR_SHUTDOWN_Dll_Code)
		{
			// For this code SendAsmInfos is called, then handling falls through to the base
			// handler's result.
			Utility.Game.SendAsmInfos();
		}
		return base.HandlingError(_code, Packet);
	}
	
	// 팝업창 리턴 - 강제 로비로
	private void PopupResult_ReturnLobby(bool bResult)
	{
		GameController.gc.ReturnLobby();
	}

	// 보내기
	public void Send(int map_index, int clear_arena, long[] heroSeqs)
	{
		// Result fields are reset per request, so values from an earlier run never survive into
		// this one.
		GetItem = FirstClearItem = null;
		iGetItemMail = iFirstItemMail = 0;
		
		packet.Add(packet_string.map_index, map_index);
		packet.Add(packet_string.clear_arena, clear_arena);

		Utility.Game.sharedSB.Length = 0;
        for (int i = 0; i < heroSeqs.Length; i++)
		{
			// Keys are formatted with i + 1, so the first hero in heroSeqs is sent under index 1.
			Utility.Game.sharedSB.AppendFormat(packet_string.array_hero_seq_, i + 1);
		    packet.Add(Utility.Game.sharedSB.ToString(), heroSeqs[i]);			
			Utility.Game.sharedSB.Length = 0;
		}

        // NetEnd is called after the fields above are in packet and before the packet is sent.
        CalculateGameManager.instance.GetCalculateGame().NetEnd(this);
		
		// 패킷 보내기
		NetWorkObject.instance.Send(this);
	}
	
	// 받기
	public override void Recv(string Packet)
	{
		int iResult = 0;
		JSONObject jsonPacket = JSONObject.Create(Packet, -2);

	    jsonPacket.GetField(ref iResult,  packet_string.result);
		// 로그인 결과
		if (iResult != 0)
		{
			// 결과 금지맵 리셋
			if ((ErrorCode)iResult == ErrorCode.ERROR_DUNGEON_COLOSSEUM_CLOSE)
			{		
				// On this error code the hero info held in BattleGain is rolled back before the
				// common error handling runs.
				Singleton<AccountInfo>.instance.BattleGain.RollbackHeroInfo();
			}

            ErrorResult((ErrorCode)iResult);
            return;
        }
		
		// BattleGain is only cleared after a successful result.
		Singleton<AccountInfo>.instance.BattleGain.ClearAll();

		// 재화 및 경험치
		var AwakenDG = jsonPacket.GetField(packet_string.awakenmode);
		{
			AwakenDG.GetField(ref IncGold, packet_string.addgold);
			AwakenDG.GetField(ref IncCrystal, packet_string.addcrystal);
			AwakenDG.GetField(ref IncKey, packet_string.addkey);

			var levelUpinfo = AwakenDG.GetField(packet_string.levelup);
			if (levelUpinfo != null)
			{
				// The old level is kept so that score, max values and the level-up popup are only
				// updated when the reply changes the level; exp is written either way.
				int oldLv = Singleton<AccountInfo>.instance.account.Level;
				levelUpinfo.GetField(ref Singleton<AccountInfo>.instance.account.Exp, packet_string.exp);
				levelUpinfo.GetField(ref Singleton<AccountInfo>.instance.account.Level, packet_string.level);
				int iAddGold = 0;
				int iAddKey = 0;
				int iAddCrystal = 0;
				levelUpinfo.GetField(ref iAddGold, packet_string.addgold);
				levelUpinfo.GetField(ref iAddKey, packet_string.addkey);
				levelUpinfo.GetField(ref iAddCrystal, packet_string.addcrystal);
				
				int add_as_point = 0; // 계정 전투력 증가
				levelUpinfo.GetField(ref add_as_point, packet_string.add_as_point);
				if (oldLv != Singleton<AccountInfo>.instance.account.Level)
				{
					levelUpinfo.GetField(ref Singleton<AccountInfo>.instance.account.AccountScorePoint, packet_string.as_point);
					Singleton<AccountInfo>.instance.account.UpdateMaxValue();
					
					Popup_AccountLevelUp.instance.SetData(Singleton<AccountInfo>.instance.account.Level, iAddKey, iAddGold, iAddCrystal, add_as_point);
				}
			}

			// 보상 아이템
			int type = 0;
			int first_type = 0;
			AwakenDG.GetField(ref type, packet_string.item_type);
			JSONObject item = AwakenDG.GetField(packet_string.item_info);
			AwakenDG.GetField(ref first_type, packet_string.first_item_type);
			JSONObject first_item = AwakenDG.GetField(packet_string.first_item_info);
			// Both reward items are built from their type code and item object; GetItem and
			// FirstClearItem come from whatever RecvItem returns.
			GetItem = RecvNetData.RecvItem((ResItem.eType)type, item);
			FirstClearItem = RecvNetData.RecvItem((ResItem.eType)first_type, first_item);

			JSONObject heroinfo = AwakenDG.GetField(packet_string.hero_info);
			for (int i = 0; i < heroinfo.Count; i++)
			{
				long herouid = 0L;
				heroinfo[i].GetField(ref herouid, packet_string.hero_seq);

				// Heroes with a non-positive sequence, or not found in Heroes, are skipped; only
				// known heroes get exp and level updated.
				if (herouid <= 0L)
					continue;

				if (Singleton<AccountInfo>.instance.Heroes.ContainsKey(herouid) == true)
				{
					int herolevelexp = 0;
					int herolevel = 0;
					heroinfo[i].GetField(ref herolevelexp, packet_string.hero_now_exp);
					heroinfo[i].GetField(ref herolevel, packet_string.hero_now_level);
					HeroInfo hi = Singleton<AccountInfo>.instance.Heroes[herouid];
					hi.exp = herolevelexp;
					hi.level = herolevel;
				}
			}

			int iPrecedeType = 0;
			AwakenDG.GetField(ref iPrecedeType, packet_string.precede_item_type);
			// A precede type of 0 or less sets the potion count to 0; otherwise the count is the
			// item's iSub_Value.
			if (iPrecedeType > 0)
			{
				JSONObject jsonPrecedeInfo = AwakenDG.GetField(packet_string.precede_item_info);
				var precedeInfo = RecvNetData.RecvItem((ResItem.eType)iPrecedeType, jsonPrecedeInfo);
				NetDataManager.iExpPotions = precedeInfo.iSub_Value;
			}
			else
			{
				NetDataManager.iExpPotions = 0;
			}
			
			AwakenDG.GetField(ref Singleton<AccountInfo>.instance.account.Gold, packet_string.now_gold);
			RecvNetData.ReadCrystalInfo(AwakenDG);
			RecvNetData.ReadGameKeyInfo(AwakenDG);
		}
				
		
		// 생성던전 클리어 기록
		var clearInfoJson = jsonPacket.GetField(packet_string.clear_info);
		if (clearInfoJson != null)
		{
			System.DateTime _nowTime = System.DateTime.MinValue;
			clearInfoJson.GetField(ref Singleton<AccountInfo>.instance.account.constellationEnterCount, packet_string.clear_count);
			clearInfoJson.GetField(ref Singleton<AccountInfo>.instance.account.constellationResetCount, packet_string.reset_count);
			string strStartTime = string.Empty;
			clearInfoJson.GetField(ref strStartTime, packet_string.start_time);
			// An unparseable start time becomes DateTime.MinValue, so the gap is huge and the
			// counters reset.
			if (System.DateTime.TryParse(strStartTime, out _nowTime) == false)
				_nowTime = System.DateTime.MinValue;
			System.TimeSpan diffTime = AccountInfo.ServerTime.Subtract(_nowTime);
			// The counters reset once the gap is a full day or more in either direction; start
			// 10:00 and server time 09:00 the next day is 23 hours, Days is 0, and nothing resets.
			if (diffTime.Days != 0)
			{
				Singleton<AccountInfo>.instance.account.constellationResetCount = Singleton<AccountInfo>.instance.account.constellationEnterCount = 0;
			}
		}

		// 빅보스가 나타났음을 알리는 노티피케이션
		bool bigBossAppear = false;
		// Read from the same awakenmode object as the rewards above; the value is only kept in
		// this local.
		AwakenDG.GetField(ref bigBossAppear, packet_string.bigboss_appear);
		
		// 행운포션 Lucky
		int iLucky = 0;
		AwakenDG.GetField(ref iLucky, packet_string.Lucky);
		IsLucky = iLucky > 0;
		
		// 메일로 지급
		int bmsg = 0;
		int bfmsg = 0;
		AwakenDG.GetField(ref bmsg, packet_string.bmsg);
		// A mail index is only read when its flag is exactly 1; otherwise the index stays 0 as set
		// in Send.
		if (bmsg == 1)
		{
			AwakenDG.GetField(ref iGetItemMail, packet_string.msg_idx);
		}
		AwakenDG.GetField(ref bfmsg, packet_string.bfmsg);
		if (bfmsg == 1)
		{
			AwakenDG.GetField(ref iFirstItemMail, packet_string.fmsg_idx);
		}
		
		// 팝업들
		Singleton<AccountInfo>.instance.AddRewardables(jsonPacket);
				
		// Send Scuccess
		if (netCallback != null)
			netCallback((ErrorCode)iResult);

		// Clear
		ClearData();
	}
}
