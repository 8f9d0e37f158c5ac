// The plain stand-in for the game's server: account rewards, attendance, purchase end and instant complete.
using System;
using System.Globalization;
using System.Text.Json.Nodes;

namespace GameServer
{
	static class AccountHandlers
	{
		const int PICTORIAL_BOOK_REWARD = 5107, QUEST_REWARD = 5109, CHECK_ATTENDANCE = 5120, BILLING_END = 5135;
		const int PRECEDE_INSTANTCOMPLETE = 5169, REWARD_CONNECT_TIME = 5406;

		const int ERROR_Key_shortage = 40, ERROR_NOT_FOUND_PICTORIAL_HERO_GROUP = 196, ERROR_NOT_ACQUIRED_PICTORIAL_HERO_GROUP = 197;
		const int ERROR_ALREADY_REWARD_PICTORIAL_HERO_GROUP = 198, ERROR_NOT_FOUND_ACCOUNT_QUEST = 204, ERROR_NOT_COMPLETE_QUEST_LEVEL = 205;
		const int ERROR_INVALID_QUEST_REWARD_LEVEL = 206, ERROR_Not_Enough_ClearTicket = 237, ERROR_Can_Not_Enter_Map = 127;
		const int ERROR_INVALID_EVENT_REWARD_STEP = 7011, ERROR_ALREADY_GET_REWARD_EVENT = 7012;

		const string level = "17", exp = "18", bigboss_appear = "36", now_crystal = "42", now_key = "43", bmsg = "45", item_type = "59";
		const string item_info = "60", item_seq = "62", item_index = "63", hero_group_id = "86", is_success = "261", repeat_count = "262";
		const string map_index = "14", message_heart_count = "270", message_count = "271", storymode = "418", awakenmode = "176";
		const string heromode = "247", item_count = "417", mode_type = "439", reward = "469", pictorial_reward = "468", quest = "470";
		const string quest_index = "471", quest_level = "472", quest_reward = "473", reward_item = "481", addkey = "485", addgold = "486";
		const string addcrystal = "487", sub_result = "7", awaken_state = "352", now_gold = "382", levelup = "24", item_list = "381";
		const string attendance_count = "538", last_attendance_time = "539", event_id = "540", clear_ticket = "555";
		const string message_key_count = "641", is_deathknight = "833", reward_deathknight = "834", mission_index = "837";
		const string mission_progress = "844", mission_result = "859", as_point = "865", add_as_point = "866";
		const string event_condition_id = "5015", clear_info = "864", clear_count = "854", reset_count = "863", start_time = "102";
		const string personalraid = "660", bigboss_open_notification = "668";

		static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }

		/// <summary>The entry of that id in one of the account's tables (an object keyed by id), or null.</summary>
		static JsonObject Row(Session s, string table, int id) { return s.account.data.Obj(table).Obj(id.ToString()); }

		/// <summary>Adds one to each of the account's missions counted on this packet; the reply lists their progress.</summary>
		static void CountMissions(Session s, int code, JsonObject reply)
		{
			var list = new JsonArray();
			foreach (var kv in s.account.data.Obj("missions") ?? new JsonObject())
			{
				var m = (JsonObject)kv.Value;
				if (m.Int("packet") != code || m.Int("progress") >= m.Int("value"))
					continue;
				m["progress"] = m.Int("progress") + 1;
				list.Add(new JsonObject { [mission_index] = int.Parse(kv.Key), [mission_progress] = m.Int("progress") });
			}
			if (list.Count > 0)
				reply[mission_result] = list;
		}

		[Packet(QUEST_REWARD)]
		static JsonObject QuestReward(Session s, JsonObject req)
		{
			JsonObject q = Row(s, "quests", req.Int(quest_index));
			if (q == null)
				return Reply.Error(ERROR_NOT_FOUND_ACCOUNT_QUEST);
			int iLevel = req.Int(quest_level);
			var rew = new JsonObject { [sub_result] = 0 };
			if (iLevel > q.Int("cleared"))
				rew[sub_result] = ERROR_NOT_COMPLETE_QUEST_LEVEL;
			else if (iLevel != q.Int("rewarded") + 1)
				rew[sub_result] = ERROR_INVALID_QUEST_REWARD_LEVEL;
			else
			{
				q["rewarded"] = iLevel;
				rew[reward_item] = new JsonObject { [item_type] = q.Int("item_type"), [item_info] = Item(s, q.Int("item_index"), iLevel) };
			}
			JsonObject reply = Reply.Ok();
			reply[quest] = new JsonObject { [quest_index] = req.Int(quest_index), [quest_reward] = rew };
			if (rew.Int(sub_result) == 0)
				CountMissions(s, QUEST_REWARD, reply);
			return reply;
		}

		/// <summary>A new stack of that item row, kept in the account's items: a fresh item seq, the row and the count.</summary>
		static JsonObject Item(Session s, int iItemIndex, int iCount)
		{
			long seq = s.account.Add("next_seq", 1);
			s.account.data.Arr("items").Add(new JsonObject { ["seq"] = seq, ["index"] = iItemIndex, ["count"] = iCount });
			return new JsonObject { [item_seq] = seq, [item_index] = iItemIndex, [item_count] = iCount };
		}

		[Packet(PICTORIAL_BOOK_REWARD)]
		static JsonObject PictorialBookReward(Session s, JsonObject req)
		{
			JsonObject p = Row(s, "pictorial", req.Int(hero_group_id));
			if (p == null)
				return Reply.Error(ERROR_NOT_FOUND_PICTORIAL_HERO_GROUP);
			bool bDeathKnight = req.Int(is_deathknight) != 0;
			int iState = req.Int(awaken_state);
			string strTaken = bDeathKnight ? "deathknight_taken" : "taken_" + iState;
			if (bDeathKnight ? p.Int("deathknight") == 0 : p.Int("awaken") < iState)
				return Reply.Error(ERROR_NOT_ACQUIRED_PICTORIAL_HERO_GROUP);
			if (p.Int(strTaken) != 0)
				return Reply.Error(ERROR_ALREADY_REWARD_PICTORIAL_HERO_GROUP);
			p[strTaken] = 1;
			int iCrystal = p.Int("crystal");
			s.account.Add("crystal", iCrystal);
			JsonObject reply = Reply.Ok();
			reply[hero_group_id] = req.Int(hero_group_id);
			reply[reward_deathknight] = bDeathKnight ? 1 : 0;
			reply[reward] = iState;
			reply[pictorial_reward] = iCrystal;
			Crystals(s, reply);
			return reply;
		}

		[Packet(REWARD_CONNECT_TIME)]
		static JsonObject RewardConnectTime(Session s, JsonObject req)
		{
			JsonObject r = Row(s, "online_rewards", req.Int(event_condition_id));
			if (r == null || r.Int("event_id") != req.Int(event_id) || (DateTime.Now - s.account.dtLogin).TotalMinutes < r.Int("minutes"))
				return Reply.Error(ERROR_INVALID_EVENT_REWARD_STEP);
			if (r.Int("rewarded") != 0)
				return Reply.Error(ERROR_ALREADY_GET_REWARD_EVENT);
			r["rewarded"] = 1;
			JsonObject reply = Reply.Ok();
			reply[event_id] = req.Int(event_id);
			reply[event_condition_id] = req.Int(event_condition_id);
			return reply;
		}

		/// <summary>Once a day: a second check-in on the same date answers is_success 0 with the counts unchanged.</summary>
		[Packet(CHECK_ATTENDANCE)]
		static JsonObject CheckAttendance(Session s, JsonObject req)
		{
			DateTime dtLast;
			bool bToday = DateTime.TryParse(s.account.Str("last_attendance"), CultureInfo.InvariantCulture, DateTimeStyles.None, out dtLast) && dtLast.Date == DateTime.Now.Date;
			if (!bToday)
			{
				s.account.Add("attendance_count", 1);
				s.account.Set("last_attendance", Now());
			}
			JsonObject reply = Reply.Ok();
			reply[is_success] = bToday ? 0 : 1;
			reply[attendance_count] = s.account.Int("attendance_count");
			reply[last_attendance_time] = s.account.Str("last_attendance");
			reply[reward] = bToday ? 0 : s.account.Int("attendance_count");
			return reply;
		}

		/// <summary>No store receipt reaches this stand-in, so nothing is credited: the reply holds the account as it is.</summary>
		[Packet(BILLING_END)]
		static JsonObject BillingEnd(Session s, JsonObject req)
		{
			JsonObject reply = Reply.Ok();
			Crystals(s, reply);
			reply[message_count] = s.account.Int("mail_max");
			reply[message_heart_count] = s.account.Int("mail_heart_max");
			reply[message_key_count] = s.account.Int("mail_key_max");
			return reply;
		}

		/// <summary>
		/// Clears a map the account has cleared before repeat_count times at once: one clear ticket and the map's keys
		/// per run; gold and exp per run, a level for each exp_per_level * level of exp. A story map may find the big
		/// boss ("bigboss": its map) or a personal raid boss ("raid": its index).
		/// </summary>
		[Packet(PRECEDE_INSTANTCOMPLETE)]
		static JsonObject PrecedeInstantComplete(Session s, JsonObject req)
		{
			int iMode = req.Int(mode_type), iCount = req.Int(repeat_count);
			JsonObject map = Row(s, "cleared_maps", req.Int(map_index));
			if (map == null || map.Int("mode") != iMode || iCount <= 0)
				return Reply.Error(ERROR_Can_Not_Enter_Map);
			if (s.account.Int("clear_ticket") < iCount)
				return Reply.Error(ERROR_Not_Enough_ClearTicket);
			if (!s.account.Spend("game_key", map.Int("key") * iCount))
				return Reply.Error(ERROR_Key_shortage);
			s.account.Add("clear_ticket", -iCount);
			int iGold = map.Int("gold") * iCount;
			s.account.Add("gold", iGold);

			var block = new JsonObject { [addgold] = iGold, [addkey] = 0, [addcrystal] = 0, [bigboss_appear] = iMode == 0 && map.Int("bigboss") != 0, [clear_ticket] = s.account.Int("clear_ticket") };
			var items = new JsonArray();
			if (map.Int("item_index") > 0)
				items.Add(new JsonObject { [item_type] = map.Int("item_type"), [item_info] = Item(s, map.Int("item_index"), iCount) });
			block[item_list] = items;

			int iLevel = s.account.Int("level");
			long lExp = s.account.Add("exp", map.Int("exp") * iCount);
			int iNeed = s.account.Int("exp_per_level");
			while (iNeed > 0 && lExp >= iNeed * iLevel)
			{
				lExp -= iNeed * iLevel;
				++iLevel;
			}
			var up = new JsonObject { [exp] = lExp, [level] = iLevel, [addgold] = 0, [addkey] = 0, [addcrystal] = 0, [add_as_point] = 0 };
			if (iLevel != s.account.Int("level"))
			{
				up[addkey] = s.account.Int("levelup_key");
				s.account.Add("game_key", s.account.Int("levelup_key"));
				up[as_point] = s.account.Add("as_point", iLevel - s.account.Int("level"));
				up[add_as_point] = iLevel - s.account.Int("level");
			}
			s.account.Set("exp", lExp);
			s.account.Set("level", iLevel);
			block[levelup] = up;
			block[now_gold] = s.account.Int("gold");
			Crystals(s, block);
			GameKeys(s, block);
			block[bmsg] = 0;

			JsonObject reply = Reply.Ok();
			reply[mode_type] = iMode;
			reply[iMode == 1 ? awakenmode : iMode == 2 ? heromode : storymode] = block;
			if (iMode == 0 && map.Int("bigboss") != 0)
			{
				s.account.Set("bigboss", map.Int("bigboss"));
				reply[bigboss_open_notification] = DungeonHandlers.BigBoss(s.account);
			}
			if (iMode == 0 && map.Int("raid") != 0)
			{
				s.account.Set("personal_raid", map.Int("raid"));
				reply[personalraid] = DungeonHandlers.PersonalRaid(s.account);
			}
			if (iMode == 1)
				reply[clear_info] = new JsonObject { [clear_count] = s.account.Add("awaken_clear_count", iCount), [reset_count] = s.account.Int("awaken_reset_count"), [start_time] = Now() };
			CountMissions(s, PRECEDE_INSTANTCOMPLETE, reply);
			return reply;
		}

		static void Crystals(Session s, JsonObject reply)
		{
			reply[now_crystal] = s.account.Int("crystal");
		}

		static void GameKeys(Session s, JsonObject reply)
		{
			reply[now_key] = s.account.Int("game_key");
		}
	}
}
