/// <summary>
/// One guild taking part in the guild war, in one team (team_index 0..2).
/// </summary>
public class GuildCrestInfo
{
	public long uid;
	public string name = string.Empty;
	public int team_index;
	/// <summary>
	/// The guild's stars, read from the guildwar_star key.
	/// </summary>
	public int has_star;
	/// <summary>
	/// Read from the guildwar_join key.
	/// </summary>
	public bool isCanAttack;
	/// <summary>
	/// The crest's parts: mark_index, bg_index, line_index and color_index come from the
	/// mark_pattern, mark_bg, mark_outline and mark_color keys.
	/// </summary>
	public int mark_index;
	public int bg_index;
	public int line_index;
	public int color_index;
	public int continent;
	public int country_index;

	/// <summary>
	/// Builds a fresh info from one guild's packet entry, reading each field by its packet key into
	/// the field itself.
	/// </summary>
	public static GuildCrestInfo Parse(JSONObject json)
	{
		GuildCrestInfo info = new GuildCrestInfo();
		json.GetField(ref info.uid, packet_string.guild_seq);
		json.GetField(ref info.name, packet_string.guild_name);
		json.GetField(ref info.team_index, packet_string.team_index);
		json.GetField(ref info.has_star, packet_string.guildwar_star);
		json.GetField(ref info.isCanAttack, packet_string.guildwar_join);
		json.GetField(ref info.mark_index, packet_string.mark_pattern);
		json.GetField(ref info.bg_index, packet_string.mark_bg);
		json.GetField(ref info.line_index, packet_string.mark_outline);
		json.GetField(ref info.color_index, packet_string.mark_color);
		return info;
	}
}
