/// <summary>
/// One guild member in the guild war as a guard: lose_starByMe is the stars the player already took from them.
/// </summary>
public class GuildWarMemberInfo
{
	public long uid;
	public string name = string.Empty;
	public eGuildWarRoll roll;
	public int hero_index;
	public int power;
	public int has_star;
	public int get_star;
	public int lose_starByMe;
	public int remain_atk_count;
	public int defence_count;

	/// <summary>
	/// Reads one guard entry; NetWork_GuildWar_VisitGuild calls it for each element of the reply's
	/// member list.
	/// </summary>
	public static GuildWarMemberInfo Parse(JSONObject json)
	{
		GuildWarMemberInfo info = new GuildWarMemberInfo();
		// The grade is read into this int and cast at the end; iRoll starts at 0, so roll is the
		// enum's 0 value unless a grade is written.
		int iRoll = 0;
		json.GetField(ref info.uid, packet_string.user_seq);
		json.GetField(ref info.name, packet_string.nickname);
		json.GetField(ref iRoll, packet_string.grade);
		json.GetField(ref info.hero_index, packet_string.hero_index);
		json.GetField(ref info.power, packet_string.defence_point);
		json.GetField(ref info.has_star, packet_string.guildwar_star);
		json.GetField(ref info.get_star, packet_string.take_it_star);
		// The same key on the visit reply's root fills the map's LoseStar; here it is this guard's
		// stars taken by the player.
		json.GetField(ref info.lose_starByMe, packet_string.take_leave_star);
		json.GetField(ref info.remain_atk_count, packet_string.last_att_count);
		json.GetField(ref info.defence_count, packet_string.defence_count);
		info.roll = (eGuildWarRoll)iRoll;
		return info;
	}
}
