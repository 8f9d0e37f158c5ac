/*
 * Starts an awaken dungeon run and loads the reward numbers for its areas. Send adds the OS type,
 * the table MD5 and the map index, plus one hero key per party slot, numbered from 1. Recv reads
 * the big boss notice, key info and the constellation clear record. It then sizes BattleGain to
 * three areas and fills each area's exp, gold, lucky gold, crystal and key values.
 */
using UnityEngine;

class NetWork_AwakenDGStart : NetWork_Base
{
	// 생성자
	public NetWork_AwakenDGStart()
	{
		packet_code = PacketCode.COMM_PROTOCOL_AWAKENDUNGEON_START;
	}
	
	public void Send(int map_index)
	{
		// The current table MD5 goes out as the table version with each start request.
		string tableMd5 = AssetBundlePatcher.tableMD5;
		
		packet.Add(packet_string.os_type, DeviceInfo.osType);
		packet.Add(packet_string.table_version, tableMd5);
		packet.Add(packet_string.map_index, map_index);

		int maxSlotCount = Singleton<AccountInfo>.instance.PartyManager.party.GetSlotCount();
		// One entry per party slot, in slot order, so the hero keys below match slot positions.
		var arHeros = new long[maxSlotCount];
		for (int i = 0; i < arHeros.Length; ++i)
		{
			arHeros[i] = Singleton<AccountInfo>.instance.PartyManager.party.GetPartySlotUID(i, true);
		}

		Utility.Game.sharedSB.Length = 0;
		for (int i = 0; i < arHeros.Length; i++)
		{
			// Key indexes are i + 1, so slot 0 is sent under index 1.
			Utility.Game.sharedSB.AppendFormat(packet_string.array_hero_seq_, i + 1);
			packet.Add(Utility.Game.sharedSB.ToString(), arHeros[i]);
			Utility.Game.sharedSB.Length = 0;
		}
		
		NetWorkObject.instance.Send(this);
	}
	
	public override void Recv(string Packet)
	{
		int iResult = 0;
		JSONObject jsonPacket = JSONObject.Create(Packet, -2);

	    jsonPacket.GetField(ref iResult,  packet_string.result);
		// 로그인 결과
		if (iResult != 0)
		{
            ErrorResult((ErrorCode)iResult);
            return;
        }
		
		// 월드보스 정보
		RecvNetData.ReadBigBossBattleNoti(jsonPacket);

		// 열쇠 정보
		RecvNetData.ReadGameKeyInfo(jsonPacket);
		
		// 생성던전 클리어 기록
		var clearInfoJson = jsonPacket.GetField(packet_string.clear_info);
		if (clearInfoJson != null)
		{
			System.DateTime _nowTime = System.DateTime.MinValue;
			clearInfoJson.GetField(ref Singleton<AccountInfo>.instance.account.constellationEnterCount, packet_string.clear_count);
			clearInfoJson.GetField(ref Singleton<AccountInfo>.instance.account.constellationResetCount, packet_string.reset_count);
			string strStartTime = string.Empty;
			clearInfoJson.GetField(ref strStartTime, packet_string.start_time);
			if (System.DateTime.TryParse(strStartTime, out _nowTime) == false)
				_nowTime = System.DateTime.MinValue;
			System.TimeSpan diffTime = AccountInfo.ServerTime.Subtract(_nowTime);
			// The constellation counters reset when server time is a day or more away from the
			// parsed start time; a missing or bad time parses as MinValue and always resets.
			if (diffTime.Days != 0)
			{
				Singleton<AccountInfo>.instance.account.constellationResetCount = Singleton<AccountInfo>.instance.account.constellationEnterCount = 0;
			}
		}

		// 영역별 기록
		var AwakenDG = jsonPacket.GetField(packet_string.awakenmode);
		{
			// 영역 별 점수 정보 기록
			Singleton<AccountInfo>.instance.BattleGain.SetMaxArea(3);
			for (int i = 0; i < 3; ++i)
			{
				// Area i is read from key index i + 1, so area info 0 comes from the reply's first
				// area object.
				var ElementalDungeonArea = AwakenDG.GetField(Utility.Game.AppendForamtString(packet_string.array_area_, (i + 1).ToString()));

				BattleGainInfo.AreaInfo _info = Singleton<AccountInfo>.instance.BattleGain.GetAreaInfo(i);
				ElementalDungeonArea.GetField(ref _info.iExp, packet_string.exp);
				ElementalDungeonArea.GetField(ref _info.iGold, packet_string.gold);
				ElementalDungeonArea.GetField(ref _info.iLuckyGold, packet_string.lucky_gold);
				ElementalDungeonArea.GetField(ref _info.iCrystal, packet_string.crystal);
				ElementalDungeonArea.GetField(ref _info.iKey, packet_string.key);
			}
		}

		// Send Scuccess
		if (netCallback != null)
			netCallback((ErrorCode)iResult);

		// Clear
		ClearData();
	}
}
