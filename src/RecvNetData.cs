/// <summary>
/// Readers of the blocks that many replies share.
/// </summary>
public static class RecvNetData
{
	public static HeroInfo ReadHeroData(JSONObject json)
	{
		HeroInfo info = new HeroInfo();
		json.GetField(ref info.uid, packet_string.hero_seq);
		json.GetField(ref info.heroIndex, packet_string.hero_index);
		return info;
	}

	public static EquipmentInfo ReadItemData(JSONObject json)
	{
		EquipmentInfo info = new EquipmentInfo();
		json.GetField(ref info.uid, packet_string.item_seq);
		json.GetField(ref info.index, packet_string.item_index);
		return info;
	}

	public static void ReadKavalaData(JSONObject json, out int id, out int lv)
	{
		id = 0;
		lv = 0;
		json.GetField(ref id, packet_string.kavala_index);
		json.GetField(ref lv, packet_string.kavala_level);
	}
}
