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
}
