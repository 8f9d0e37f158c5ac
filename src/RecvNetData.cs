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

	// dungeons (issue 7)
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
}
