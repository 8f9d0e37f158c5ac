/// <summary>
/// Readers of the blocks that many replies share: items received, crystals, keys.
/// </summary>
public static class RecvNetData
{
	/// <summary>The item stack of an item_info block; null when the type is None, the block is missing or its row unknown.</summary>
	public static ItemInfo RecvItem(ResItem.eType type, JSONObject json)
	{
		if (type == ResItem.eType.None || json == null)
			return null;
		int iIndex = 0;
		json.GetField(ref iIndex, packet_string.item_index);
		ResItem res = Singleton<ResourceManager>.instance.GetResItem(iIndex);
		if (res == null)
			return null;
		ItemInfo info = new ItemInfo { resItem = res };
		json.GetField(ref info.uid, packet_string.item_seq);
		json.GetField(ref info.iSub_Value, packet_string.item_count);
		return info;
	}

	public static void ReadCrystalInfo(JSONObject json)
	{
		json.GetField(ref Singleton<AccountInfo>.instance.account.Crystal, packet_string.now_crystal);
	}

	public static void ReadGameKeyInfo(JSONObject json)
	{
		json.GetField(ref Singleton<AccountInfo>.instance.account.GameKey, packet_string.now_key);
	}

	/// <summary>The personal raid's state from its block; nonzero once a boss is found.</summary>
	public static int ReadPersonalRaid_StateInfo(JSONObject json)
	{
		int iState = 0;
		json.GetField(ref iState, packet_string.status);
		Singleton<AccountInfo>.instance.PersonalRaid.Status = (SBigBossInfo.eStatus)iState;
		return iState;
	}

	/// <summary>The boss found and when its raid ends (MinValue when unreadable).</summary>
	public static void ReadPersonalRaid_PlayInfo(JSONObject json)
	{
		PersonalRaidInfo raid = Singleton<AccountInfo>.instance.PersonalRaid;
		json.GetField(ref raid.iBossIndex, packet_string.boss_index);
		string strTime = string.Empty;
		json.GetField(ref strTime, packet_string.end_time);
		if (!System.DateTime.TryParse(strTime, out raid.DtEndTime))
			raid.DtEndTime = System.DateTime.MinValue;
	}

	/// <summary>A hero block; null when the block is missing or names no hero.</summary>
	public static HeroInfo ReadHeroData(JSONObject json)
	{
		if (json == null || json.IsNull)
			return null;
		long lSeq = 0;
		int iIndex = 0;
		json.GetField(ref lSeq, packet_string.hero_seq);
		json.GetField(ref iIndex, packet_string.hero_index);
		if (lSeq <= 0)
			return null;
		HeroInfo hero = new HeroInfo(lSeq, iIndex);
		json.GetField(ref hero.level, packet_string.hero_level);
		json.GetField(ref hero.grade, packet_string.hero_grade);
		json.GetField(ref hero.awakening, packet_string.awaken_state);
		return hero;
	}

	/// <summary>An equipment block; null when the block is missing or names no item.</summary>
	public static EquipmentInfo ReadItemData(JSONObject json)
	{
		if (json == null || json.IsNull)
			return null;
		EquipmentInfo item = new EquipmentInfo();
		json.GetField(ref item.uid, packet_string.item_seq);
		json.GetField(ref item.index, packet_string.item_index);
		json.GetField(ref item.grade, packet_string.grade);
		return item.uid > 0 ? item : null;
	}

	/// <summary>The account's event combine formulas and how often each was made (combine_event_info: event_id, formula_index, count).</summary>
	public static void ReadEventHeroCombine(JSONObject json)
	{
		JSONObject list = json.GetField(packet_string.combine_event_info);
		if (list == null || list.IsNull)
			return;
		HeroCombineInfoEx combine = Singleton<AccountInfo>.instance.HeroCombineEx;
		for (int i = 0; i < list.Count; i++)
		{
			int iFormula = 0, iCount = 0;
			list[i].GetField(ref iFormula, packet_string.formula_index);
			list[i].GetField(ref iCount, packet_string.count);
			HeroCombineItem item = combine.GetHeroCombineItem(HeroCombineInfoEx.CalcIndex(ResHeroCombineItem.EDataType.Event, iFormula, 0));
			if (item == null)
				item = combine.AddItem(new ResHeroCombineItem { DataType = ResHeroCombineItem.EDataType.Event, FormulaIndex = iFormula });
			item.iCompleteCount = iCount;
		}
	}

	/// <summary>0 when the type is None or the block is missing.</summary>
	public static int GetItemIndex(ResItem.eType type, JSONObject json)
	{
		int iIndex = 0;
		if (type != ResItem.eType.None && json != null)
			json.GetField(ref iIndex, packet_string.item_index);
		return iIndex;
	}

	public static void ReadBattleStoneInfo(JSONObject json)
	{
		json.GetField(ref Singleton<AccountInfo>.instance.account.BattleStone, packet_string.battle_stone);
	}

	/// <summary>The guild big boss notice of a reply: the state and the map (so the continent) it appeared on.</summary>
	public static void ReadBigBossBattleNoti(JSONObject json)
	{
		JSONObject noti = json.GetField(packet_string.bigboss_open_notification);
		if (noti == null)
			return;
		int iStatus = 0, iMap = 0;
		noti.GetField(ref iStatus, packet_string.boss_status);
		noti.GetField(ref iMap, packet_string.map_index);
		SBigBossInfo boss = Singleton<AccountInfo>.instance.guild.BigBossInfo;
		boss.Status = (SBigBossInfo.eStatus)iStatus;
		ResMap rm = Singleton<ResourceManager>.instance.GetResMap(iMap);
		if (rm != null)
			boss.iContinent = rm.Continent;
	}

	public static void ReadKavalaData(JSONObject json, out int id, out int lv)
	{
		id = 0;
		lv = 0;
		json.GetField(ref id, packet_string.kavala_index);
		json.GetField(ref lv, packet_string.kavala_level);
	}
}
