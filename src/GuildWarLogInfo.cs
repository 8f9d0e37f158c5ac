/// <summary>
/// One battle of the guild war as a guild sees it: user is its own member (the attacker in an attack log,
/// the guard in a defence log), target the other side.
/// </summary>
public class GuildWarLogInfo
{
	public string user = string.Empty;
	public string target = string.Empty;
	public int star;
	public bool isDefence;

	public static GuildWarLogInfo Parse(JSONObject json, bool isDefence)
	{
		GuildWarLogInfo info = new GuildWarLogInfo { isDefence = isDefence };
		json.GetField(ref info.user, isDefence ? packet_string.defence_user_nickname : packet_string.attck_user_nickname);
		json.GetField(ref info.target, isDefence ? packet_string.attck_user_nickname : packet_string.defence_user_nickname);
		json.GetField(ref info.star, packet_string.star);
		return info;
	}
}
