/*
 * Requests the guild war lobby and writes the reply into two places: the UIGuildWar passed to
 * Send, held only until Recv finishes, and the account and guild data. Each list is cleared and
 * refilled, so a section missing from the reply leaves it empty.
 */
using System.Collections.Generic;

/// <summary>
/// Loads the guild war for the war screen: its state, the account's team, post and attacks left, the league,
/// the guilds of every team, the own guild's members, its attack and defence logs and its board posts.
/// </summary>
public class NetWork_GuildWar_LoadMainLobby : NetWork_Base
{
	public NetWork_GuildWar_LoadMainLobby()
	{
		packet_code = PacketCode.COMM_PROTOCOL_GUILDWAR_LOADMAINLOBBY;
	}

	UIGuildWar GuildWar;

	public void Send(UIGuildWar caller)
	{
		GuildWar = caller;
		packet.Add(packet_string.guild_seq, Singleton<AccountInfo>.instance.guild.uid);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject Root = JSONObject.Create(Packet);
		int iResult = 0;
		Root.GetField(ref iResult, packet_string.result);
		if (iResult != (int)ErrorCode.SUCCESS)
		{
			ErrorResult((ErrorCode)iResult);
			return;
		}

		AccountData account = Singleton<AccountInfo>.instance.account;
		int iState = 0, iRoll = 0;
		Root.GetField(ref iState, packet_string.status);
		// The reply's grade field is read as the account's war post (eGuildWarRoll).
		Root.GetField(ref iRoll, packet_string.grade);
		Root.GetField(ref account.GuildWarTeamIndex, packet_string.my_team);
		Root.GetField(ref account.GuildWarRemainCount, packet_string.last_att_count);
		account.GuildWarRoll = (eGuildWarRoll)iRoll;
		GuildWar.GuildWarState = (UIGuildWar.EGuildWarState)iState;

		GuildWar.LeagueInfo = null;
		// LeagueInfo stays null when the reply has no league field; otherwise league fills league1
		// and league_grade fills league2.
		if (Root.GetField(packet_string.league) != null)
		{
			GuildWar.LeagueInfo = new UIGuildWar.SLeagueInfo();
			Root.GetField(ref GuildWar.LeagueInfo.league1, packet_string.league);
			Root.GetField(ref GuildWar.LeagueInfo.league2, packet_string.league_grade);
		}

		for (int i = 0; i < GuildWar.ListGuilds.Length; i++)
			GuildWar.ListGuilds[i].Clear();
		JSONObject list = Root.GetField(packet_string.guild_info);
		for (int i = 0; list != null && i < list.Count; i++)
		{
			GuildCrestInfo guild = GuildCrestInfo.Parse(list[i]);
			// Guilds are bucketed by team, and a team index outside ListGuilds is dropped; with
			// two teams, index 2 is dropped.
			if (guild.team_index >= 0 && guild.team_index < GuildWar.ListGuilds.Length)
				GuildWar.ListGuilds[guild.team_index].Add(guild);
		}

		ReadList(Root.GetField(packet_string.member), GuildWar.ListMembers, GuildWarMemberInfo.Parse);
		// The log list holds the guild's attacks (its member is the attacker) and history its
		// defences (its member is the guard), as GuildWarLogInfo.Parse maps the nicknames.
		ReadList(Root.GetField(packet_string.log), GuildWar.ListAttackLog, json => GuildWarLogInfo.Parse(json, false));
		ReadList(Root.GetField(packet_string.history), GuildWar.ListDefenceLog, json => GuildWarLogInfo.Parse(json, true));

		List<SGuildPost> listPost = Singleton<AccountInfo>.instance.guild.ListPost;
		listPost.Clear();
		JSONObject posts = Root.GetField(packet_string.guild_text);
		for (int i = 0; posts != null && i < posts.Count; i++)
		{
			SGuildPost post = new SGuildPost();
			posts[i].GetField(ref post.write_index, packet_string.index);
			posts[i].GetField(ref post.nickname, packet_string.nickname);
			posts[i].GetField(ref post.text, packet_string.text);
			posts[i].GetField(ref post.write_time, packet_string.time);
			listPost.Add(post);
		}

		// The screen reference is released before the callback, so the next Send must supply it
		// again.
		GuildWar = null;
		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}

	/// <summary>
	/// Clears the target first, so a null list yields an empty list rather than stale entries.
	/// </summary>
	static void ReadList<T>(JSONObject list, List<T> to, System.Func<JSONObject, T> parse)
	{
		to.Clear();
		for (int i = 0; list != null && i < list.Count; i++)
			to.Add(parse(list[i]));
	}
}
