// The plain stand-in for the game's server: the guild war (war lobby, guild visits, guard info, attack party, battle end).
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// The war is the account's "guildwar" data: state (1: war on), team, roll, remain, league, squad, guilds (uid,
	/// name, team, star, mark, bg, line, color, members: uid, name, roll, star, hero, power, remain, party),
	/// logs (atk_guild, atk, def_guild, def, star), posts (name, text) and the guard attacked now (target).
	/// </summary>
	static class GuildWarHandlers
	{
		const int COMM_PROTOCOL_GUILDWAR_LOADMAINLOBBY = 5204, COMM_PROTOCOL_GUIDLWAR_VISIT_GUILD = 5207,
			COMM_PROTOCOL_GUILDWAR_LOADATTACK_PARTY = 5208, COMM_PROTOCOL_GUILDWAR_END = 5212, COMM_PROTOCOL_GUILDWAR_GUARD_INFO = 5214;
		const int ERROR_GUILDWAR_NOT_LOAD_MEMBER = 553, ERROR_GUILDWAR_NOT_ING = 555, ERROR_GUILDWAR_NOT_STAR = 556,
			ERROR_GUILDWAR_NOT_MY_PLAYED_COUNT = 557, ERROR_GUILDWAR_NOT_TARGET = 558, ERROR_GUILDWAR_NOT_GUARD_MEMBER = 568;
		const int WAR_ING = 1, Collector = 3;

		const string user_seq = "1", nickname = "9", guild_seq = "11", guild_name = "12", index = "8", hero_seq = "49",
			hero_index = "50", grade = "56", time = "76", target_user_seq = "120", defence_point = "126", status = "127",
			text = "215", mark_pattern = "223", mark_bg = "224", mark_outline = "225", guild_text = "230", mark_color = "272",
			league = "301", league_grade = "123", history = "311", guild_info = "312", member = "333", hero_list = "380",
			last_att_count = "701", take_it_star = "702", take_leave_star = "703", attack_guild_seq = "706",
			defence_guild_seq = "707", attck_user_nickname = "708", defence_user_nickname = "709", log = "710", star = "717",
			guildwar_star = "732", guildwar_join = "733", defence_count = "831", my_team = "917", team_index = "918",
			defence_team_index = "921";

		static JsonObject War(Session s) { return s.account?.data.Obj("guildwar"); }

		static JsonObject FindGuild(JsonObject war, long uid)
		{
			foreach (JsonNode g in war.Arr("guilds"))
				if (((JsonObject)g).Long("uid") == uid)
					return (JsonObject)g;
			return null;
		}

		static JsonObject FindMember(JsonObject guild, long uid)
		{
			foreach (JsonNode m in guild.Arr("members"))
				if (((JsonObject)m).Long("uid") == uid)
					return (JsonObject)m;
			return null;
		}

		/// <summary>Sum of the stars of the logs that match (null matches anything).</summary>
		static int Stars(JsonObject war, long? atkGuild, string atk, long? defGuild, string def, bool bCount = false)
		{
			int n = 0;
			foreach (JsonNode l in war.Arr("logs"))
			{
				JsonObject o = (JsonObject)l;
				if ((atkGuild == null || o.Long("atk_guild") == atkGuild) && (atk == null || o.Str("atk") == atk)
					&& (defGuild == null || o.Long("def_guild") == defGuild) && (def == null || o.Str("def") == def))
					n += bCount ? 1 : o.Int("star");
			}
			return n;
		}

		static JsonArray Members(Session s, JsonObject war, JsonObject guild)
		{
			JsonArray list = new JsonArray();
			foreach (JsonNode n in guild.Arr("members"))
			{
				JsonObject m = (JsonObject)n;
				string name = m.Str("name");
				list.Add(new JsonObject
				{
					[user_seq] = m.Long("uid"), [nickname] = name, [grade] = m.Int("roll"), [hero_index] = m.Int("hero"),
					[defence_point] = m.Int("power"), [guildwar_star] = m.Int("star"), [last_att_count] = m.Int("remain"),
					[take_it_star] = Stars(war, guild.Long("uid"), name, null, null),
					[take_leave_star] = Stars(war, s.account.Long("guild_seq"), s.account.Str("nickname"), guild.Long("uid"), name),
					[defence_count] = Stars(war, null, null, guild.Long("uid"), name, true),
				});
			}
			return list;
		}

		static JsonArray Logs(JsonObject war, string side, long guild)
		{
			JsonArray list = new JsonArray();
			foreach (JsonNode l in war.Arr("logs"))
			{
				JsonObject o = (JsonObject)l;
				if (o.Long(side) == guild)
					list.Add(new JsonObject { [attck_user_nickname] = o.Str("atk"), [defence_user_nickname] = o.Str("def"), [star] = o.Int("star") });
			}
			return list;
		}

		[Packet(COMM_PROTOCOL_GUILDWAR_LOADMAINLOBBY)]
		static JsonObject LoadMainLobby(Session s, JsonObject req)
		{
			JsonObject war = War(s);
			long myGuild = s.account?.Long("guild_seq") ?? 0;
			JsonObject own = war == null ? null : FindGuild(war, myGuild);
			if (own == null || req.Long(guild_seq) != myGuild)
				return Reply.Error(ERROR_GUILDWAR_NOT_LOAD_MEMBER);

			JsonArray guilds = new JsonArray();
			foreach (JsonNode n in war.Arr("guilds"))
			{
				JsonObject g = (JsonObject)n;
				guilds.Add(new JsonObject
				{
					[guild_seq] = g.Long("uid"), [guild_name] = g.Str("name"), [team_index] = g.Int("team"), [guildwar_star] = g.Int("star"),
					[guildwar_join] = war.Int("state") == WAR_ING && g.Long("uid") != myGuild,
					[mark_pattern] = g.Int("mark"), [mark_bg] = g.Int("bg"), [mark_outline] = g.Int("line"), [mark_color] = g.Int("color"),
				});
			}
			JsonArray posts = new JsonArray();
			int i = 0;
			foreach (JsonNode n in war.Arr("posts") ?? new JsonArray())
				posts.Add(new JsonObject { [index] = ++i, [nickname] = ((JsonObject)n).Str("name"), [text] = ((JsonObject)n).Str("text"), [time] = ((JsonObject)n).Str("time") });

			JsonObject reply = Reply.Ok();
			reply[status] = war.Int("state");
			reply[my_team] = war.Int("team");
			reply[grade] = war.Int("roll");
			reply[last_att_count] = war.Int("remain");
			reply[league] = war.Int("league");
			reply[league_grade] = war.Int("squad");
			reply[guild_info] = guilds;
			reply[member] = Members(s, war, own);
			reply[log] = Logs(war, "atk_guild", myGuild);
			reply[history] = Logs(war, "def_guild", myGuild);
			reply[guild_text] = posts;
			return reply;
		}

		/// <summary>The guards of a guild of the war, as the visiting (own) guild sees them.</summary>
		[Packet(COMM_PROTOCOL_GUIDLWAR_VISIT_GUILD)]
		static JsonObject VisitGuild(Session s, JsonObject req)
		{
			JsonObject war = War(s);
			long myGuild = req.Long(attack_guild_seq);
			if (war == null || myGuild != s.account.Long("guild_seq") || FindGuild(war, myGuild) == null)
				return Reply.Error(ERROR_GUILDWAR_NOT_LOAD_MEMBER);
			JsonObject target = FindGuild(war, req.Long(defence_guild_seq));
			if (target == null || target.Int("team") != req.Int(defence_team_index) - 1)
				return Reply.Error(ERROR_GUILDWAR_NOT_TARGET);

			JsonObject reply = Reply.Ok();
			reply[member] = Members(s, war, target);
			reply[take_it_star] = Stars(war, myGuild, null, target.Long("uid"), null);
			reply[take_leave_star] = Stars(war, target.Long("uid"), null, myGuild, null);
			reply[guildwar_star] = target.Int("star");
			return reply;
		}

		/// <summary>The defence party of a guard of the own guild.</summary>
		[Packet(COMM_PROTOCOL_GUILDWAR_GUARD_INFO)]
		static JsonObject GuardInfo(Session s, JsonObject req)
		{
			JsonObject war = War(s);
			JsonObject own = war == null ? null : FindGuild(war, s.account.Long("guild_seq"));
			JsonObject m = own == null ? null : FindMember(own, req.Long(user_seq));
			if (m == null)
				return Reply.Error(ERROR_GUILDWAR_NOT_GUARD_MEMBER);
			JsonObject reply = Reply.Ok();
			reply[hero_list] = Party(m);
			return reply;
		}

		/// <summary>A guard of another guild that the account may attack now: its defence party.</summary>
		[Packet(COMM_PROTOCOL_GUILDWAR_LOADATTACK_PARTY)]
		static JsonObject LoadAttackParty(Session s, JsonObject req)
		{
			JsonObject war = War(s);
			if (war == null)
				return Reply.Error(ERROR_GUILDWAR_NOT_LOAD_MEMBER);
			if (war.Int("state") != WAR_ING)
				return Reply.Error(ERROR_GUILDWAR_NOT_ING);
			JsonObject m = null;
			foreach (JsonNode g in war.Arr("guilds"))
			{
				JsonObject guild = (JsonObject)g;
				bool bMyTeam = guild.Int("team") == war.Int("team") || war.Int("roll") == Collector;
				if (m == null && bMyTeam && guild.Long("uid") != s.account.Long("guild_seq"))
					m = FindMember(guild, req.Long(target_user_seq));
			}
			if (m == null)
				return Reply.Error(ERROR_GUILDWAR_NOT_TARGET);
			if (war.Int("remain") <= 0)
				return Reply.Error(ERROR_GUILDWAR_NOT_MY_PLAYED_COUNT);
			if (m.Int("star") <= 0)
				return Reply.Error(ERROR_GUILDWAR_NOT_STAR);
			war["target"] = m.Long("uid");
			JsonObject reply = Reply.Ok();
			reply[hero_list] = Party(m);
			return reply;
		}

		/// <summary>The battle against the guard attacked: its stars (no more than the guard has) go to the own guild, logged; an attack is used.</summary>
		[Packet(COMM_PROTOCOL_GUILDWAR_END)]
		static JsonObject End(Session s, JsonObject req)
		{
			JsonObject war = War(s);
			JsonObject guild = null, m = null;
			foreach (JsonNode g in war?.Arr("guilds") ?? new JsonArray())
				if (m == null && (m = FindMember((JsonObject)g, war.Long("target"))) != null)
					guild = (JsonObject)g;
			if (m == null)
				return Reply.Error(ERROR_GUILDWAR_NOT_TARGET);
			war.Remove("target");
			JsonObject own = FindGuild(war, s.account.Long("guild_seq"));
			int iStar = System.Math.Clamp(req.Int(star), 0, m.Int("star"));
			m["star"] = m.Int("star") - iStar;
			guild["star"] = guild.Int("star") - iStar;
			own["star"] = own.Int("star") + iStar;
			war["remain"] = war.Int("remain") - 1;
			war.Arr("logs").Add(new JsonObject { ["atk_guild"] = own.Long("uid"), ["atk"] = s.account.Str("nickname"), ["def_guild"] = guild.Long("uid"), ["def"] = m.Str("name"), ["star"] = iStar });
			JsonObject reply = Reply.Ok();
			reply[take_it_star] = iStar;
			reply[last_att_count] = war.Int("remain");
			return reply;
		}

		static JsonArray Party(JsonObject m)
		{
			JsonArray list = new JsonArray();
			int i = 0;
			foreach (JsonNode h in m.Arr("party") ?? new JsonArray())
				list.Add(new JsonObject { [hero_seq] = m.Long("uid") * 10 + ++i, [hero_index] = (int)h });
			return list;
		}
	}
}
