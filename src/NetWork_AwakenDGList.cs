/*
 * Loads the awaken dungeon list, the reset price table and the clear record. Send stores the
 * caller's dictionary on NetDataManager, and Recv appends one ResAwakenDungeon per reply entry to
 * it, grouped by week, before the callback runs. A second pass keeps IsLastClearMark only on the
 * last entry of each run of consecutive cleared entries. The shared dictionary is set to null
 * after ClearData, so the caller keeps the only reference to the filled result.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

class NetWork_AwakenDGList : NetWork_Base
{
	// 생성자
	public NetWork_AwakenDGList()
	{
		packet_code = PacketCode.COMM_PROTOCOL_LOAD_AWAKENDG_LIST;
	}

	// 보내기
	public void Send(Dictionary<int, List<ResAwakenDungeon>> InAwakeMapDatas)
	{
		// Recv adds to this same dictionary, so entries already in it stay and are included in the
		// clear-mark pass.
		NetDataManager.DicAwakeMapDatas = InAwakeMapDatas;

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
            ErrorResult((ErrorCode)iResult);
            return;
        }
		
		// 주기 할인률 등 기타 정보
		var info = jsonPacket.GetField(packet_string.info);
		if (info != null)
		{
			int iConstellDiscountValue = 0;
			info.GetField(ref iConstellDiscountValue, packet_string.buff_value);
			// The percentage becomes a fraction; buff_value 15 gives 0.15f.
			Singleton<ResourceManager>.instance.fConstellResetDiscountValue = iConstellDiscountValue * 0.01f;
			// Each element of info is one reset price row keyed by its reset count.
			for (int i = 0; i < info.Count; i++)
			{
				int jsonResetCount = 0;
				int jsonConsumeType = 0;
				int jsonPrice = 0;
				
				info[i].GetField(ref jsonResetCount, packet_string.count);
				info[i].GetField(ref jsonConsumeType, packet_string.consume_type);
				info[i].GetField(ref jsonPrice, packet_string.price);

				// 이미 있는지 확인하고, 있으면 교체해준다.
				var resInfo = Singleton<ResourceManager>.instance.GetConstellResetPriceInfo(jsonResetCount);
				// A row whose reset count is already known overwrites the existing entry in place,
				// so repeated counts never add duplicates.
				if (resInfo != null)
				{
					resInfo.resetCount = jsonResetCount;
					resInfo.consumeType = (eConsumeType)jsonConsumeType;
					resInfo.price = jsonPrice;
				}
				else
				{
					ResConstellResetPrice newInfo = new ResConstellResetPrice();
					newInfo.resetCount = jsonResetCount;
					newInfo.consumeType = (eConsumeType)jsonConsumeType;
					newInfo.price = jsonPrice;
					Singleton<ResourceManager>.instance.AddConstellDiscountInfo(newInfo);
				}
			}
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
			if (System.DateTime.TryParse(strStartTime, out _nowTime) == false)
				_nowTime = System.DateTime.MinValue;
			System.TimeSpan diffTime = AccountInfo.ServerTime.Subtract(_nowTime);
			// A gap of a full day or more between server time and the parsed start time (MinValue
			// when unparseable) zeroes both counters.
			if (diffTime.Days != 0)
			{
				Singleton<AccountInfo>.instance.account.constellationResetCount = Singleton<AccountInfo>.instance.account.constellationEnterCount = 0;
			}
		}

		// 던젼 정보
		var json_clear = jsonPacket.GetField(packet_string.awakenlist);
		if (!json_clear.IsNull)
		{
			for (int i = 0; i < json_clear.Count; i++)
			{
				int week = 0;
				int level = 0;
				int clear_state = 0;
				int map_index = 0;

				int isEvent = 0;
				int isDgClear = 0;
				json_clear[i].GetField(ref isEvent, packet_string.Event);
				
				json_clear[i].GetField(ref week, packet_string.week);
				json_clear[i].GetField(ref level, packet_string.level);
				json_clear[i].GetField(ref map_index, packet_string.map_index);
				json_clear[i].GetField(ref isDgClear, packet_string.is_dg_clear);

				ResAwakenDungeon awakenDungeon = new ResAwakenDungeon();
				awakenDungeon.Week = week;
				awakenDungeon.Level = level;
				awakenDungeon.mapIndex = map_index;
                // isEvent and isDgClear are read as numbers, and any value above zero counts as
                // true.
                awakenDungeon.IsEvent = isEvent > 0;
			    awakenDungeon.isClear = isDgClear > 0;
		
				// The mark starts out equal to the clear flag and is trimmed by the pass below.
				awakenDungeon.IsLastClearMark = isDgClear > 0;

				// A week not yet in the dictionary gets a new list, so entries keep the reply's
				// order within each week.
				if (NetDataManager.DicAwakeMapDatas.ContainsKey(week) == false)
				{
					NetDataManager.DicAwakeMapDatas.Add(week, new List<ResAwakenDungeon>());
				}
				NetDataManager.DicAwakeMapDatas[week].Add(awakenDungeon);
			}

			// 연속으로 클리어된 경우 뒤의 것에만 IsLastClearMark 표시를 남긴다.
			foreach (var item in NetDataManager.DicAwakeMapDatas)
			{
				for (int i = 0; i < item.Value.Count; i++)
				{
					var nowInfo = item.Value[i];

					if (i > 0)
					{
						var beforeInfo = item.Value[i - 1];

						// Walking forward, each cleared entry removes the mark from a cleared
						// predecessor; marks on [clear, clear, not, clear] end on indexes 1 and 3.
						if (nowInfo.IsLastClearMark == true && beforeInfo.IsLastClearMark == true)
						{
							beforeInfo.IsLastClearMark = false;
						}
					}
				}
			}
		}
		
		// Send Scuccess
		if (netCallback != null)
			netCallback((ErrorCode)iResult);

		// Clear
		ClearData();

		// Runs after the callback, so the caller reads the filled dictionary through its own
		// reference.
		NetDataManager.DicAwakeMapDatas = null;
	}
}
