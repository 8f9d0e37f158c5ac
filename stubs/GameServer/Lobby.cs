// The plain stand-in for the game's server: the lobby's requests (main lobby call, splash info, visit, event maps).
using System;
using System.Text.Json.Nodes;

namespace GameServer
{
	static class LobbyArea
	{
		const int COMM_PROTOCOL_VISIT_USER = 5075;
		const int COMM_PROTOCOL_MAINLOBBY_CALL = 5093;
		const int COMM_PROTOCOL_SPLASH_INFO = 5312;
		const int COMM_PROTOCOL_LOAD_EVENT_MAP = 5313;
		const int ERROR_No_user_information = 1;

		const string nickname = "9", level = "17", exp = "18", gold = "19", guild_seq = "11", guild_name = "12", time = "76",
			start_time = "102", target_user_seq = "120", new_message = "430", Event = "431", event_id = "540", url = "542",
			end_time = "543", mode_type = "439", winnerscup = "756", splash_info = "791";

		static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

		/// <summary>The account's lobby values; the account's splash list, event maps and mails come from its data.</summary>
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
			return reply;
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
