// The plain stand-in for the game's server: the lobby's requests (main lobby call, splash info, visit, event maps).
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	static class LobbyHandlers
	{
		const int COMM_PROTOCOL_VISIT_USER = 5075;
		const int COMM_PROTOCOL_MAINLOBBY_CALL = 5093;
		const int COMM_PROTOCOL_SPLASH_INFO = 5312;
		const int COMM_PROTOCOL_LOAD_EVENT_MAP = 5313;
		const int ERROR_No_user_information = 1;

		const string nickname = "9", level = "17", exp = "18", gold = "19", guild_seq = "11", guild_name = "12", time = "76",
			start_time = "102", target_user_seq = "120", new_message = "430", Event = "431", event_id = "540", url = "542",
			end_time = "543", mode_type = "439", winnerscup = "756", splash_info = "791", type = "250", now_crystal = "42", now_key = "43",
			battle_stone = "28", clear_ticket = "555", as_point = "865", hero = "128", item = "129", party_slot = "58", array_slot_ = "1001_{0}",
			pictorialbook = "351", hero_group_id = "86", awaken_state = "352", grade_point = "907", stage_star = "591", map_index = "14",
			star = "717", open_map_index = "631", dice_info = "490", conditions = "5025", event_condition_id = "5015", condition_value = "5016",
			is_recv = "5019", personalraid = "660", bigboss_open_notification = "668";

		static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

		/// <summary>The account's lobby values and wallet; type 1 (the first load after a login) carries the whole account too.</summary>
		[Packet(COMM_PROTOCOL_MAINLOBBY_CALL)]
		static JsonObject MainLobbyCall(Session s, JsonObject req)
		{
			Account a = s.account;
			JsonObject reply = Reply.Ok();
			reply[nickname] = a.Str("nickname");
			reply[level] = a.Int("level");
			reply[exp] = a.Int("exp");
			reply[gold] = a.Long("gold");
			reply[new_message] = a.Int("new_message");
			reply[guild_seq] = a.Long("guild_seq");
			reply[guild_name] = a.Str("guild_name");
			reply[winnerscup] = a.Int("winnerscup");
			reply[time] = Now();
			reply[now_crystal] = a.Int("crystal");
			reply[now_key] = a.Int("game_key");
			reply[battle_stone] = a.Int("battle_stone");
			reply[clear_ticket] = a.Int("clear_ticket");
			reply[as_point] = a.Int("as_point");
			if (req.Int(type) == 1)
				WholeAccount(a, reply);
			return reply;
		}

		static JsonArray List(JsonObject o, string name) { return o.Arr(name) ?? new JsonArray(); }
		static JsonObject Table(JsonObject o, string name) { return o.Obj(name) ?? new JsonObject(); }

		/// <summary>
		/// Heroes, items, the story party ("party": hero seqs by slot), collection pages ("book" points and "pictorial"
		/// awakening by hero group), stars by story map ("stars"), the highest open story map of each continent and
		/// difficulty ("open_maps"), dice, connect-time rewards, and the raid boss and big boss found.
		/// </summary>
		static void WholeAccount(Account a, JsonObject reply)
		{
			JsonArray heroes = new JsonArray(), items = new JsonArray(), pages = new JsonArray(), stars = new JsonArray(), open = new JsonArray(), online = new JsonArray();
			foreach (JsonNode n in List(a.data, "heroes"))
				heroes.Add(HeroHandlers.HeroWire((JsonObject)n));
			foreach (JsonNode n in List(a.data, "items"))
				items.Add(HeroHandlers.ItemWire((JsonObject)n));
			JsonObject slots = new JsonObject();
			JsonArray party = List(a.data, "party");
			for (int i = 0; i < party.Count; i++)
				slots[string.Format(array_slot_, i + 1)] = party[i].DeepClone();
			JsonObject book = Table(a.data, "book"), pictorial = Table(a.data, "pictorial");
			foreach (string group in book.Select(kv => kv.Key).Union(pictorial.Select(kv => kv.Key)))
				pages.Add(new JsonObject { [hero_group_id] = int.Parse(group), [awaken_state] = pictorial.Obj(group).Int("awaken"), [grade_point] = book.Obj(group).Int("point") });
			foreach (var kv in Table(a.data, "stars"))
				stars.Add(new JsonObject { [map_index] = int.Parse(kv.Key), [star] = kv.Value.DeepClone() });
			foreach (JsonNode n in List(a.data, "open_maps"))
				open.Add(new JsonObject { [map_index] = n.DeepClone() });
			foreach (var kv in Table(a.data, "online_rewards"))
				online.Add(new JsonObject { [event_condition_id] = int.Parse(kv.Key), [condition_value] = ((JsonObject)kv.Value).Int("minutes"), [is_recv] = ((JsonObject)kv.Value).Int("rewarded") });
			reply[hero] = heroes;
			reply[item] = items;
			reply[party_slot] = slots;
			reply[pictorialbook] = pages;
			reply[stage_star] = stars;
			reply[open_map_index] = open;
			reply[dice_info] = DungeonHandlers.DiceInfo(a);
			reply[conditions] = online;
			JsonObject raid = DungeonHandlers.PersonalRaid(a), bigBoss = DungeonHandlers.BigBoss(a);
			if (raid != null)
				reply[personalraid] = raid;
			if (bigBoss != null)
				reply[bigboss_open_notification] = bigBoss;
		}

		/// <summary>The account's "splash" entries: { "url", "mode" }.</summary>
		[Packet(COMM_PROTOCOL_SPLASH_INFO)]
		static JsonObject SplashInfo(Session s, JsonObject req)
		{
			JsonArray list = new JsonArray();
			foreach (JsonNode n in s.account.data.Arr("splash") ?? new JsonArray())
				list.Add(new JsonObject { [url] = ((JsonObject)n).Str("url"), [mode_type] = ((JsonObject)n).Int("mode") });
			JsonObject reply = Reply.Ok();
			reply[splash_info] = list;
			return reply;
		}

		/// <summary>The account's "event_maps" entries: { "event_id", "start_time", "end_time" }.</summary>
		[Packet(COMM_PROTOCOL_LOAD_EVENT_MAP)]
		static JsonObject LoadEventMap(Session s, JsonObject req)
		{
			JsonArray list = new JsonArray();
			foreach (JsonNode n in s.account.data.Arr("event_maps") ?? new JsonArray())
			{
				JsonObject e = (JsonObject)n;
				list.Add(new JsonObject { [event_id] = e.Int("event_id"), [start_time] = e.Str("start_time"), [end_time] = e.Str("end_time") });
			}
			JsonObject reply = Reply.Ok();
			reply[Event] = list;
			return reply;
		}

		/// <summary>Another user's name and level; an unknown seq is an error.</summary>
		[Packet(COMM_PROTOCOL_VISIT_USER)]
		static JsonObject VisitUser(Session s, JsonObject req)
		{
			Account target = s.server.accounts.Find(req.Long(target_user_seq));
			if (target == null)
				return Reply.Error(ERROR_No_user_information);
			JsonObject reply = Reply.Ok();
			reply[target_user_seq] = target.iUserSeq;
			reply[nickname] = target.Str("nickname");
			reply[level] = target.Int("level");
			return reply;
		}
	}
}
