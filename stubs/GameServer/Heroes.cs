// The plain stand-in for the game's server: heroes, equipment, account enhancements and the research lab.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
	static class HeroHandlers
	{
		const int COMM_PROTOCOL_HERO_COMBINE = 5137, COMM_PROTOCOL_LOAD_RESOURCE_RESEARCH = 5154, COMM_PROTOCOL_START_RESOURCE_RESEARCH = 5155,
			COMM_PROTOCOL_GET_RESOURCE_RESEARCH = 5156, COMM_PROTOCOL_HERO_COMPOSE = 5157, COMM_PROTOCOL_CANCEL_RESOURCE_RESEARCH = 5161,
			COMM_PROTOCOL_LOAD_USER_HERO_INFO = 5166, COMM_PROTOCOL_ITEM_TRANSMUTATION = 5311, COMM_PROTOCOL_REINFORCE_LEVELUP = 5324,
			COMM_PROTOCOL_REINFORCE_RESET = 5325, COMM_PROTOCOL_GIVE_HERO_GRADE_POINT = 5328;

		const int ERROR_No_user_information = 1, ERROR_GameGold_shortage = 10, ERROR_Not_Exist_Item = 17, ERROR_Not_Enough_Skill_Point = 36,
			ERROR_Not_Enough_Meterial = 62, ERROR_Not_Enough_Crystal = 111, ERROR_NOT_FOUND_PICTORIAL_HERO_GROUP = 196, ERROR_NOT_EXIST_HERO = 358,
			ERROR_NOT_ENOUGH_MATERIAL_HERO = 359, ERROR_ALREADY_EXIST_RESOURCE_RESEARCH = 504, ERROR_NOT_YET_RESOURCE_RESEARCH = 505,
			ERROR_IS_NOT_EXIST_RESOURCE_RESEARCH = 518, ERROR_INVALID_EVENT_ID = 7008, ERROR_ALREADY_MAX_COUNT = 7015;

		const string now_crystal = "42", now_key = "43", hero_info = "31", hero_seq = "49", hero_index = "50", hero_level = "51", hero_grade = "52",
			grade = "56", item_type = "59", item_info = "60", ItemInfo = "61", item_seq = "62", item_index = "63", time = "76", hero_group_id = "86",
			target_user_seq = "120", hero = "128", item = "129", after_gold = "240", target_hero = "254", awaken_state = "352",
			item_count = "417", new_hero = "420", count = "438", event_id = "540", end_time = "543", formula_index = "629", delete_item_num = "649", combine_event_info = "5039",
			resource_research_info = "679", item_transmutation = "778", as_point = "865", reinforce_index = "867", reinforce_level = "868",
			grade_point = "907", use_count = "5026", array_hero_seq_ = "1004_{0}", array_del_item_seq_ = "1007_{0}", array_del_hero_seq_ = "1008_{0}";

		static string Time(DateTime dt) { return dt.ToString("yyyy-MM-dd HH:mm:ss"); }

		static JsonObject Dic(Account a, string name)
		{
			if (!(a.data[name] is JsonObject o))
				a.Set(name, o = new JsonObject());
			return o;
		}

		static JsonArray List(Account a, string name)
		{
			if (!(a.data[name] is JsonArray o))
				a.Set(name, o = new JsonArray());
			return o;
		}

		static JsonObject FindSeq(JsonArray list, long seq)
		{
			foreach (JsonNode n in list)
				if (((JsonObject)n).Long("seq") == seq)
					return (JsonObject)n;
			return null;
		}

		internal static JsonObject HeroWire(JsonObject h)
		{
			return new JsonObject { [hero_seq] = h.Long("seq"), [hero_index] = h.Int("index"), [hero_level] = h.Int("level"),
				[hero_grade] = h.Int("grade"), [awaken_state] = h.Int("awaken") };
		}

		internal static JsonObject ItemWire(JsonObject i)
		{
			return new JsonObject { [item_seq] = i.Long("seq"), [item_index] = i.Int("index"), [grade] = i.Int("grade") };
		}

		static JsonObject NewHero(Account a, int index, int level, int iGrade)
		{
			JsonObject h = new JsonObject { ["seq"] = a.Add("next_seq", 1), ["index"] = index, ["level"] = level, ["grade"] = iGrade, ["awaken"] = 0 };
			List(a, "heroes").Add(h);
			return h;
		}

		/// <summary>Raises the enhancement by count levels, one score point a level, up to its maximum.</summary>
		[Packet(COMM_PROTOCOL_REINFORCE_LEVELUP)]
		static JsonObject ReinforceLevelUp(Session s, JsonObject req)
		{
			Account a = s.account;
			string index = req.Int(reinforce_index).ToString();
			int iCount = req.Int(count);
			int iMax = Dic(a, "reinforce_max").Int(index, -1);
			JsonObject levels = Dic(a, "reinforce");
			int iLevel = levels.Int(index) + iCount;
			if (iMax < 0 || iCount <= 0 || iLevel > iMax)
				return Reply.Error(Codes.ERROR_NOT_EXIST_PARAM);
			if (!a.Spend("as_point", iCount))
				return Reply.Error(ERROR_Not_Enough_Skill_Point);
			levels[index] = iLevel;
			JsonObject reply = Reply.Ok();
			reply[reinforce_index] = req.Int(reinforce_index);
			reply[reinforce_level] = iLevel;
			reply[as_point] = a.Long("as_point");
			reply[now_key] = a.Long("game_key");
			return reply;
		}

		/// <summary>Gives back every point put into enhancements, for the account's reset price in crystals.</summary>
		[Packet(COMM_PROTOCOL_REINFORCE_RESET)]
		static JsonObject ReinforceReset(Session s, JsonObject req)
		{
			Account a = s.account;
			if (!a.Spend("crystal", a.Long("reinforce_reset_crystal")))
				return Reply.Error(ERROR_Not_Enough_Crystal);
			long iSpent = 0;
			JsonObject levels = Dic(a, "reinforce");
			foreach (var kv in levels)
				iSpent += levels.Long(kv.Key);
			a.Add("as_point", iSpent);
			a.Set("reinforce", new JsonObject());
			JsonObject reply = Reply.Ok();
			reply[as_point] = a.Long("as_point");
			reply[now_crystal] = a.Long("crystal");
			reply[now_key] = a.Long("game_key");
			return reply;
		}

		/// <summary>Adds points to a collection page; the first time they reach the page's goal its gift item is given.</summary>
		[Packet(COMM_PROTOCOL_GIVE_HERO_GRADE_POINT)]
		static JsonObject GiveHeroGradePoint(Session s, JsonObject req)
		{
			Account a = s.account;
			if (!(Dic(a, "book")[req.Int(hero_group_id).ToString()] is JsonObject page))
				return Reply.Error(ERROR_NOT_FOUND_PICTORIAL_HERO_GROUP);
			if (req.Int(grade_point) <= 0)
				return Reply.Error(Codes.ERROR_NOT_EXIST_PARAM);
			page["point"] = page.Int("point") + req.Int(grade_point);
			int iGift = 0;
			if (page.Int("point") >= page.Int("goal") && page.Int("gift_taken") == 0)
			{
				iGift = page.Int("gift");
				page["gift_taken"] = 1;
			}
			JsonObject reply = Reply.Ok();
			reply[hero_group_id] = req.Int(hero_group_id);
			reply[item_index] = iGift;
			return reply;
		}

		/// <summary>
		/// Makes a formula's hero from owned material heroes for its gold ("combine" keys: the formula index, or
		/// "event:formula" for an event's formula), up to its most times a day; the reply lists the event formulas' counts.
		/// </summary>
		[Packet(COMM_PROTOCOL_HERO_COMBINE)]
		static JsonObject HeroCombine(Session s, JsonObject req)
		{
			Account a = s.account;
			int iEvent = req.Int(event_id), iFormula = req.Int(formula_index);
			JsonObject formula = Dic(a, "combine")[iEvent > 0 ? iEvent + ":" + iFormula : iFormula.ToString()] as JsonObject;
			if (formula == null)
				return Reply.Error(iEvent > 0 ? ERROR_INVALID_EVENT_ID : Codes.ERROR_NOT_EXIST_PARAM);
			if (formula.Int("count") >= formula.Int("max"))
				return Reply.Error(ERROR_ALREADY_MAX_COUNT);
			JsonArray heroes = List(a, "heroes");
			List<JsonObject> used = new List<JsonObject>();
			for (int i = 1; i <= 5; i++)
			{
				JsonObject h = FindSeq(heroes, req.Long(string.Format(array_hero_seq_, i)));
				if (h != null && !used.Contains(h))
					used.Add(h);
			}
			if (used.Count < formula.Int("materials"))
				return Reply.Error(ERROR_NOT_ENOUGH_MATERIAL_HERO);
			if (!a.Spend("gold", formula.Long("gold")))
				return Reply.Error(ERROR_GameGold_shortage);
			formula["count"] = formula.Int("count") + 1;
			JsonObject reply = Reply.Ok();
			for (int i = 0; i < used.Count; i++)
			{
				heroes.Remove(used[i]);
				reply[string.Format(array_del_hero_seq_, i + 1)] = used[i].Long("seq");
			}
			JsonObject newHero = HeroWire(NewHero(a, formula.Int("result"), 1, formula.Int("grade", 1)));
			newHero[grade_point] = formula.Int("grade", 1) * 10;
			reply[new_hero] = newHero;
			reply[after_gold] = a.Long("gold");
			reply[event_id] = iEvent;
			reply[formula_index] = iFormula;
			reply[count] = formula.Int("count");
			reply[time] = Time(DateTime.Today.AddDays(1));
			reply[delete_item_num] = 0;
			JsonArray events = new JsonArray();
			foreach (var kv in Dic(a, "combine"))
				if (kv.Key.Contains(':'))
					events.Add(new JsonObject { [event_id] = int.Parse(kv.Key.Split(':')[0]), [formula_index] = int.Parse(kv.Key.Split(':')[1]),
						[count] = ((JsonObject)kv.Value).Int("count") });
			reply[combine_event_info] = events;
			return reply;
		}

		/// <summary>A wish: the genie (material) and the target hero are both used up for a hero of the chosen index with the target's level and grade.</summary>
		[Packet(COMM_PROTOCOL_HERO_COMPOSE)]
		static JsonObject HeroCompose(Session s, JsonObject req)
		{
			Account a = s.account;
			JsonArray heroes = List(a, "heroes");
			JsonObject target = FindSeq(heroes, req.Long(hero_seq));
			JsonObject genie = FindSeq(heroes, req.Long(string.Format(array_hero_seq_, 1)));
			if (target == null || genie == null || target == genie)
				return Reply.Error(ERROR_NOT_EXIST_HERO);
			if (req.Int(hero_index) <= 0)
				return Reply.Error(Codes.ERROR_NOT_EXIST_PARAM);
			heroes.Remove(target);
			heroes.Remove(genie);
			JsonObject newHero = HeroWire(NewHero(a, req.Int(hero_index), target.Int("level"), target.Int("grade")));
			newHero[grade_point] = target.Int("grade") * 10;
			JsonObject reply = Reply.Ok();
			reply[hero_info] = new JsonArray(new JsonObject { [hero_seq] = target.Long("seq") }, new JsonObject { [hero_seq] = genie.Long("seq") });
			reply[item_info] = new JsonArray();
			reply[new_hero] = newHero;
			return reply;
		}

		/// <summary>Items of one grade (their seqs, comma separated) make one item: of that grade from 3, a grade higher from 4 or more.</summary>
		[Packet(COMM_PROTOCOL_ITEM_TRANSMUTATION)]
		static JsonObject ItemTransmutation(Session s, JsonObject req)
		{
			Account a = s.account;
			JsonArray items = List(a, "items");
			List<JsonObject> used = new List<JsonObject>();
			foreach (string part in req.Str(item_transmutation).Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				JsonObject i = long.TryParse(part, out long seq) ? FindSeq(items, seq) : null;
				if (i == null || used.Contains(i))
					return Reply.Error(ERROR_Not_Exist_Item);
				used.Add(i);
			}
			if (used.Count < 3 || used.Exists(i => i.Int("grade") != used[0].Int("grade")))
				return Reply.Error(ERROR_Not_Enough_Meterial);
			JsonObject made = new JsonObject { ["seq"] = a.Add("next_seq", 1), ["index"] = used[0].Int("index"), ["grade"] = used[0].Int("grade") + (used.Count >= 4 ? 1 : 0) };
			JsonObject reply = Reply.Ok();
			for (int i = 0; i < used.Count; i++)
			{
				items.Remove(used[i]);
				reply[string.Format(array_del_item_seq_, i + 1)] = used[i].Long("seq");
			}
			items.Add(made);
			reply[ItemInfo] = ItemWire(made);
			reply[delete_item_num] = used.Count;
			return reply;
		}

		/// <summary>Another user's hero and the items it wears.</summary>
		[Packet(COMM_PROTOCOL_LOAD_USER_HERO_INFO)]
		static JsonObject LoadUserHeroInfo(Session s, JsonObject req)
		{
			Account target = s.server.accounts.Find(req.Long(target_user_seq));
			if (target == null)
				return Reply.Error(ERROR_No_user_information);
			JsonObject h = FindSeq(List(target, "heroes"), req.Long(target_hero));
			if (h == null)
				return Reply.Error(ERROR_NOT_EXIST_HERO);
			JsonArray worn = new JsonArray();
			foreach (JsonNode n in List(target, "items"))
				if (((JsonObject)n).Long("hero") == h.Long("seq"))
					worn.Add(ItemWire((JsonObject)n));
			JsonObject reply = Reply.Ok();
			reply[hero] = HeroWire(h);
			reply[item] = worn;
			return reply;
		}

		static JsonObject ResearchWire(string index, JsonObject r)
		{
			return new JsonObject { [item_index] = int.Parse(index), [count] = r.Int("count"), [use_count] = r.Int("use_count"), [end_time] = r.Str("end") };
		}

		[Packet(COMM_PROTOCOL_LOAD_RESOURCE_RESEARCH)]
		static JsonObject LoadResearch(Session s, JsonObject req)
		{
			JsonArray list = new JsonArray();
			foreach (var kv in Dic(s.account, "research"))
				list.Add(ResearchWire(kv.Key, (JsonObject)kv.Value));
			JsonObject reply = Reply.Ok();
			reply[resource_research_info] = list;
			return reply;
		}

		/// <summary>Starts count charges of a research row ("research_items": cost_key, minute, get_count, max_key, the item type) for their keys.</summary>
		[Packet(COMM_PROTOCOL_START_RESOURCE_RESEARCH)]
		static JsonObject StartResearch(Session s, JsonObject req)
		{
			Account a = s.account;
			string index = req.Int(item_index).ToString();
			if (!(Dic(a, "research_items")[index] is JsonObject row))
				return Reply.Error(ERROR_IS_NOT_EXIST_RESOURCE_RESEARCH);
			if (Dic(a, "research")[index] != null)
				return Reply.Error(ERROR_ALREADY_EXIST_RESOURCE_RESEARCH);
			int iCharges = req.Int(count), iKeys = iCharges * row.Int("cost_key");
			if (iCharges <= 0 || iKeys > row.Int("max_key"))
				return Reply.Error(Codes.ERROR_NOT_EXIST_PARAM);
			if (!a.Spend("game_key", iKeys))
				return Reply.Error(ERROR_Not_Enough_Meterial);
			JsonObject r = new JsonObject { ["count"] = iCharges * row.Int("get_count"), ["use_count"] = iKeys,
				["start"] = Time(DateTime.Now), ["end"] = Time(DateTime.Now.AddMinutes(iCharges * row.Int("minute"))) };
			Dic(a, "research")[index] = r;
			JsonObject reply = ResearchWire(index, r);
			reply[Keys.result] = Codes.SUCCESS;
			reply[now_key] = a.Long("game_key");
			return reply;
		}

		static JsonObject GiveItem(Account a, int index, int iCount)
		{
			Dic(a, "materials")[index.ToString()] = Dic(a, "materials").Long(index.ToString()) + iCount;
			JsonObject reply = Reply.Ok();
			reply[item_type] = Dic(a, "research_items").Obj(index.ToString()).Int("type");
			reply[item_info] = new JsonObject { [item_index] = index, [item_count] = iCount };
			return reply;
		}

		/// <summary>Collects a finished research's items.</summary>
		[Packet(COMM_PROTOCOL_GET_RESOURCE_RESEARCH)]
		static JsonObject GetResearch(Session s, JsonObject req)
		{
			Account a = s.account;
			string index = req.Int(item_index).ToString();
			if (!(Dic(a, "research")[index] is JsonObject r))
				return Reply.Error(ERROR_NOT_YET_RESOURCE_RESEARCH);
			if (DateTime.Parse(r.Str("end")) > DateTime.Now)
				return Reply.Error(ERROR_NOT_YET_RESOURCE_RESEARCH);
			Dic(a, "research").Remove(index);
			return GiveItem(a, req.Int(item_index), r.Int("count"));
		}

		/// <summary>Stops a running research: the items of the time gone by are kept and the keys of the time left come back.</summary>
		[Packet(COMM_PROTOCOL_CANCEL_RESOURCE_RESEARCH)]
		static JsonObject CancelResearch(Session s, JsonObject req)
		{
			Account a = s.account;
			string index = req.Int(item_index).ToString();
			if (!(Dic(a, "research")[index] is JsonObject r))
				return Reply.Error(ERROR_NOT_YET_RESOURCE_RESEARCH);
			DateTime dtStart = DateTime.Parse(r.Str("start")), dtEnd = DateTime.Parse(r.Str("end"));
			double fLeft = Math.Clamp((dtEnd - DateTime.Now).TotalSeconds / Math.Max(1, (dtEnd - dtStart).TotalSeconds), 0, 1);
			Dic(a, "research").Remove(index);
			a.Add("game_key", (long)Math.Floor(fLeft * r.Int("use_count")));
			JsonObject reply = GiveItem(a, req.Int(item_index), (int)Math.Floor((1 - fLeft) * r.Int("count")));
			reply[now_key] = a.Long("game_key");
			return reply;
		}
	}
}
