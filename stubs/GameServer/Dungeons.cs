// The plain stand-in for the game's server: awakening dungeon, personal raid and destiny dice.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	static class DungeonHandlers
	{
		const int COMM_PROTOCOL_AWAKENDUNGEON_START = 5017, COMM_PROTOCOL_AWAKENDUNGEON_END = 5018, COMM_PROTOCOL_LOAD_AWAKENDG_LIST = 5027;
		const int COMM_PROTOCOL_DESTINY_ROLL_DICE = 5112, COMM_PROTOCOL_DESTINY_BETTING = 5113, COMM_PROTOCOL_DESTINY_BUY_DICE = 5114;
		const int COMM_PROTOCOL_PERSONALRAID_RANK = 5144, COMM_PROTOCOL_PERSONALRAID_START = 5145, COMM_PROTOCOL_PERSONALRAID_END = 5146;
		const int COMM_PROTOCOL_RESET_AWAKEN_DUNGEON_CLEAR_COUNT = 5321;

		const int ERROR_No_information_Hero = 2, ERROR_GameGold_shortage = 10, ERROR_Key_shortage = 40, ERROR_Not_AwakenDungeon_Week = 46;
		const int ERROR_Not_Enough_Crystal = 111, ERROR_Can_Not_Enter_Map = 127, ERROR_INVAILD_DICE_TYPE = 207, ERROR_NOT_ENOUGH_DICE = 209;
		const int ERROR_ALREADY_BETTING_BLOCK = 210, ERROR_PersonalRaid_not_same_boss = 515, ERROR_MAX_AWAKEN_DUNGEON_CLEAR_COUNT = 672;
		const int ERROR_REMAIN_AWAKEN_DUNGEON_CLEAR_COUNT = 674, ERROR_ALEADY_MAX_AWAKEN_DUNGEON_RESET_COUNT = 675;

		const string levelup = "24", as_point = "865", add_as_point = "866", exp = "18", level = "17", gold = "19", crystal = "21", key = "149";
		const string lucky_gold = "148", Lucky = "44", addgold = "486", addcrystal = "487", addkey = "485", now_gold = "382", after_gold = "240";
		const string map_index = "14", clear_arena = "30", time = "76", floor = "653", status = "127", info = "151", record = "179";
		const string hero_info = "31", hero_seq = "49", hero_now_exp = "32", hero_now_level = "33", bmsg = "45", msg_idx = "46";
		const string awakenmode = "176", awakenlist = "175", clear_info = "864", clear_count = "854", reset_count = "863", start_time = "102";
		const string end_time = "543", week = "432", Event = "431", is_dg_clear = "140", buff_value = "875", count = "438", consume_type = "292";
		const string price = "435", personalraid = "660", boss_index = "101", clear_level = "284", my_tdg_info = "139", last_floor = "663";
		const string last_time = "662", grade = "56", rank = "235", user_seq = "1", db_index = "2", nickname = "9", event_id = "540";
		const string dice_type = "499", dice_info = "490", normal_dice = "492", odd_dice = "493", even_dice = "494", refresh_time = "394";
		const string betting_type = "504", betting_rate = "497", position = "491", roll_result = "505", dice_spot = "501", item_index = "63";
		const string start_pass_reward = "502", block_reward = "503", event_info = "546", event_detail = "5009", event_type = "548";
		const string event_subtype = "564", event_value = "547", now_crystal = "42", now_key = "43", boss_status = "99";
		const string strDateFormat = "yyyy-MM-dd HH:mm:ss";

		/// <summary>Awakening dungeons: map, week, level, and per area exp, gold, lucky gold, crystal, key.</summary>
		static readonly int[][] AwakenDungeons =
		{
			new[] { 3001, 1, 1, 100, 500, 50, 0, 0 },
			new[] { 3002, 1, 2, 200, 1000, 100, 1, 0 },
			new[] { 3003, 1, 3, 300, 1500, 150, 2, 1 },
			new[] { 3011, 2, 1, 120, 600, 60, 0, 0 },
			new[] { 3012, 2, 2, 240, 1200, 120, 1, 1 },
		};
		const int iAwakenMaxClear = 3, iAwakenResetDiscount = 10, iConsumeGold = 1;
		/// <summary>Gold for the n-th reset of the day (index: resets done).</summary>
		static readonly int[] AwakenResetPrice = { 1000, 2000, 4000 };

		/// <summary>Personal raid bosses: boss index, map index, area exp, gold, crystal; the raid lasts a day.</summary>
		static readonly int[][] RaidBosses = { new[] { 1, 4001, 150, 800, 2 }, new[] { 2, 4002, 300, 1600, 4 } };

		const int iDiceBoard = 20, iDicePrice = 10, iStartPassGold = 1000, iBlockGold = 500, iGoldItemIndex = 1;
		static readonly int[] BettingRate = { 2, 3, 5 }, BettingCrystal = { 10, 20, 50 };
		static readonly Random rand = new Random();

		static string Today() { return DateTime.Now.Date.ToString(strDateFormat); }

		/// <summary>The awakening counters start again on a new day.</summary>
		static JsonObject ClearInfo(Account a)
		{
			if (a.Str("awaken_day") != Today())
			{
				a.Set("awaken_day", Today());
				a.Set("awaken_clear_count", 0);
				a.Set("awaken_reset_count", 0);
			}
			return new JsonObject { [clear_count] = a.Int("awaken_clear_count"), [reset_count] = a.Int("awaken_reset_count"), [start_time] = Today() };
		}

		/// <summary>The account's node of that name, stored first when there is none.</summary>
		static T Stored<T>(Account a, string name, T empty) where T : JsonNode
		{
			if (a.data[name] is T node)
				return node;
			a.Set(name, empty);
			return empty;
		}

		static int[] Row(int[][] table, int index) { return table.FirstOrDefault(r => r[0] == index); }

		/// <summary>The hero seqs of the request, empty slots (0) left out.</summary>
		static List<long> Heroes(JsonObject req)
		{
			var list = new List<long>();
			for (int i = 1; req["1004_" + i] != null; i++)
				if (req.Long("1004_" + i) > 0)
					list.Add(req.Long("1004_" + i));
			return list;
		}

		static JsonObject Area(int iExp, int iGold, int iLucky, int iCrystal, int iKey)
		{
			return new JsonObject { [exp] = iExp, [gold] = iGold, [lucky_gold] = iLucky, [crystal] = iCrystal, [key] = iKey };
		}

		/// <summary>Pays a battle's rewards: gold, crystals, keys, account exp (a level takes level*100) and each hero's exp (100 a level) on its own level.</summary>
		static JsonObject Rewards(Account a, List<long> heroes, int iExp, int iGold, int iCrystal, int iKey)
		{
			var o = new JsonObject { [addgold] = iGold, [addcrystal] = iCrystal, [addkey] = iKey };
			a.Add("gold", iGold);
			a.Add("crystal", iCrystal);
			a.Add("game_key", iKey);
			long lExp = a.Add("exp", iExp);
			int iLevel = Math.Max(1, a.Int("level", 1)), iOld = iLevel;
			while (lExp >= iLevel * 100)
				lExp -= iLevel++ * 100;
			a.Set("exp", lExp);
			a.Set("level", iLevel);
			var up = new JsonObject { [exp] = lExp, [level] = iLevel };
			if (iLevel != iOld)
			{
				up[addkey] = 5 * (iLevel - iOld);
				up[add_as_point] = iLevel - iOld;
				up[as_point] = a.Add("as_point", iLevel - iOld);
				a.Add("game_key", 5 * (iLevel - iOld));
			}
			o[levelup] = up;
			var arr = new JsonArray();
			foreach (JsonObject h in (a.data.Arr("heroes") ?? new JsonArray()).Cast<JsonObject>().Where(h => heroes.Contains(h.Long("seq"))))
			{
				long lHeroExp = h.Long("exp") + iExp;
				h["exp"] = lHeroExp % 100;
				h["level"] = Math.Max(1, h.Int("level", 1)) + (int)(lHeroExp / 100);
				arr.Add(new JsonObject { [hero_seq] = h.Long("seq"), [hero_now_exp] = h["exp"].DeepClone(), [hero_now_level] = h["level"].DeepClone() });
			}
			o[hero_info] = arr;
			o[now_gold] = a.Long("gold");
			Wallet(o, a);
			return o;
		}

		/// <summary>The totals the client's RecvNetData readers take: crystals and game keys.</summary>
		static JsonObject Wallet(JsonObject o, Account a)
		{
			o[now_crystal] = a.Long("crystal");
			o[now_key] = a.Long("game_key");
			return o;
		}

		[Packet(COMM_PROTOCOL_LOAD_AWAKENDG_LIST)]
		static JsonObject AwakenList(Session s, JsonObject req)
		{
			JsonObject r = Reply.Ok();
			var oInfo = new JsonObject { [buff_value] = iAwakenResetDiscount };
			for (int i = 0; i < AwakenResetPrice.Length; i++)
				oInfo[i.ToString()] = new JsonObject { [count] = i, [consume_type] = iConsumeGold, [price] = AwakenResetPrice[i] };
			r[info] = oInfo;
			r[clear_info] = ClearInfo(s.account);
			JsonArray cleared = s.account.data.Arr("awaken_cleared") ?? new JsonArray();
			var list = new JsonArray();
			foreach (int[] row in AwakenDungeons)
				list.Add(new JsonObject { [week] = row[1], [level] = row[2], [map_index] = row[0], [Event] = 0, [is_dg_clear] = cleared.Any(n => (int)n == row[0]) ? 1 : 0 });
			r[awakenlist] = list;
			return r;
		}

		[Packet(COMM_PROTOCOL_AWAKENDUNGEON_START)]
		static JsonObject AwakenStart(Session s, JsonObject req)
		{
			Account a = s.account;
			int[] row = Row(AwakenDungeons, req.Int(map_index));
			if (row == null)
				return Reply.Error(ERROR_Can_Not_Enter_Map);
			if (Heroes(req).Count == 0)
				return Reply.Error(ERROR_No_information_Hero);
			JsonObject ci = ClearInfo(a);
			if (a.Int("awaken_clear_count") >= iAwakenMaxClear)
				return Reply.Error(ERROR_MAX_AWAKEN_DUNGEON_CLEAR_COUNT);
			a.Set("awaken_run", row[0]);
			JsonObject r = Wallet(Reply.Ok(), a);
			r[clear_info] = ci;
			var mode = new JsonObject();
			for (int i = 1; i <= 3; i++)
				mode["1011_" + i] = Area(row[3] * i, row[4] * i, row[5] * i, row[6], row[7]);
			r[awakenmode] = mode;
			return r;
		}

		/// <summary>clear_arena is the number of areas cleared (0 to 3); each pays its preview.</summary>
		[Packet(COMM_PROTOCOL_AWAKENDUNGEON_END)]
		static JsonObject AwakenEnd(Session s, JsonObject req)
		{
			Account a = s.account;
			int[] row = Row(AwakenDungeons, req.Int(map_index));
			if (row == null || a.Int("awaken_run") != row[0])
				return Reply.Error(ERROR_Not_AwakenDungeon_Week);
			a.Set("awaken_run", 0);
			int iAreas = Math.Clamp(req.Int(clear_arena), 0, 3), iSum = iAreas * (iAreas + 1) / 2;
			JsonObject ci = ClearInfo(a);
			bool bLucky = iAreas > 0 && rand.Next(10) == 0;
			JsonObject mode = Rewards(a, Heroes(req), row[3] * iSum, row[4] * iSum + (bLucky ? row[5] * iSum : 0), row[6] * iAreas, row[7] * iAreas);
			mode[Lucky] = bLucky ? 1 : 0;
			if (iAreas == 3)
			{
				a.Set("awaken_clear_count", a.Int("awaken_clear_count") + 1);
				JsonArray cleared = Stored(a, "awaken_cleared", new JsonArray());
				if (!cleared.Any(n => (int)n == row[0]))
					cleared.Add(row[0]);
				ci = ClearInfo(a);
			}
			JsonObject r = Reply.Ok();
			r[awakenmode] = mode;
			r[clear_info] = ci;
			return r;
		}

		[Packet(COMM_PROTOCOL_RESET_AWAKEN_DUNGEON_CLEAR_COUNT)]
		static JsonObject AwakenReset(Session s, JsonObject req)
		{
			Account a = s.account;
			JsonObject ci = ClearInfo(a);
			int iResets = a.Int("awaken_reset_count");
			int iError = 0;
			if (a.Int("awaken_clear_count") < iAwakenMaxClear)
				iError = ERROR_REMAIN_AWAKEN_DUNGEON_CLEAR_COUNT;
			else if (iResets >= AwakenResetPrice.Length)
				iError = ERROR_ALEADY_MAX_AWAKEN_DUNGEON_RESET_COUNT;
			else if (!a.Spend("gold", AwakenResetPrice[iResets] * (100 - iAwakenResetDiscount) / 100))
				iError = ERROR_GameGold_shortage;
			else
			{
				a.Set("awaken_clear_count", 0);
				a.Set("awaken_reset_count", iResets + 1);
				ci = ClearInfo(a);
			}
			JsonObject r = Wallet(Reply.Error(iError), a);
			r[clear_info] = ci;
			r[after_gold] = a.Long("gold");
			return r;
		}

		[Packet(COMM_PROTOCOL_PERSONALRAID_START)]
		static JsonObject RaidStart(Session s, JsonObject req)
		{
			Account a = s.account;
			int[] boss = Row(RaidBosses, req.Int(boss_index));
			if (boss == null || boss[1] != req.Int(map_index))
				return Reply.Error(ERROR_Can_Not_Enter_Map);
			if (Heroes(req).Count == 0)
				return Reply.Error(ERROR_No_information_Hero);
			if (!a.Spend("game_key", 1))
				return Reply.Error(ERROR_Key_shortage);
			a.Set("raid_boss", boss[0]);
			JsonObject r = Wallet(Reply.Ok(), a);
			r[personalraid] = new JsonObject { ["1011_1"] = Area(boss[2], boss[3], 0, boss[4], 0) };
			r[info] = new JsonObject { [status] = 1, [time] = DateTime.Now.Date.AddDays(1).ToString(strDateFormat) };
			return r;
		}

		/// <summary>A win climbs one floor; the best record is the highest floor, then the shortest time.</summary>
		[Packet(COMM_PROTOCOL_PERSONALRAID_END)]
		static JsonObject RaidEnd(Session s, JsonObject req)
		{
			Account a = s.account;
			int[] boss = Row(RaidBosses, a.Int("raid_boss"));
			if (boss == null || boss[1] != req.Int(map_index))
				return Reply.Error(ERROR_PersonalRaid_not_same_boss);
			a.Set("raid_boss", 0);
			bool bWin = req.Int(clear_arena) == 1;
			string strBoss = "raid_" + boss[0];
			JsonObject rec = Stored(a, strBoss, new JsonObject());
			int iFloor = rec.Int("last_floor") + (bWin ? 1 : 0);
			long lTime = req.Long(time);
			bool bNew = bWin && (iFloor > rec.Int("floor") || (iFloor == rec.Int("floor") && lTime < rec.Long("time")));
			if (bNew)
			{
				rec["floor"] = iFloor;
				rec["time"] = lTime;
			}
			rec["last_floor"] = iFloor;
			rec["last_time"] = lTime;
			rec["clear_count"] = rec.Int("clear_count") + 1;
			JsonObject r = Reply.Ok();
			r[clear_level] = iFloor;
			r[floor] = rec.Int("floor");
			r[time] = rec.Long("time");
			r[clear_count] = rec.Int("clear_count");
			r[status] = 1;
			r[record] = bNew ? 1 : 0;
			int iMul = bWin ? 1 : 0;
			r[personalraid] = Rewards(a, Heroes(req), boss[2] * iMul, boss[3] * iMul, boss[4] * iMul, 0);
			return r;
		}

		/// <summary>The board holds every account with a record on that boss; rank 1 is the best.</summary>
		[Packet(COMM_PROTOCOL_PERSONALRAID_RANK)]
		static JsonObject RaidRank(Session s, JsonObject req)
		{
			string strBoss = "raid_" + req.Int(boss_index);
			List<Account> board = s.server.accounts.All().Where(x => x.data.Obj(strBoss) != null && x.data.Obj(strBoss).Int("floor") > 0)
				.OrderByDescending(x => x.data.Obj(strBoss).Int("floor")).ThenBy(x => x.data.Obj(strBoss).Long("time")).ToList();
			var list = new JsonArray();
			JsonObject own = s.account.data.Obj(strBoss);
			var mine = new JsonObject { [floor] = own.Int("floor"), [time] = own.Long("time"), [last_floor] = own.Int("last_floor"), [last_time] = own.Long("last_time"), [grade] = 0, [rank] = 0 };
			for (int i = 0; i < board.Count; i++)
			{
				JsonObject rec = board[i].data.Obj(strBoss);
				list.Add(new JsonObject { [user_seq] = board[i].iUserSeq, [db_index] = 1, [level] = board[i].Int("level", 1), [nickname] = board[i].Str("nickname"), [floor] = rec.Int("floor"), [time] = rec.Long("time"), [rank] = i + 1 });
				if (board[i] == s.account)
				{
					mine[grade] = 1 + i * 3 / board.Count;
					mine[rank] = i + 1;
				}
			}
			JsonObject r = Reply.Ok();
			r[personalraid] = new JsonObject { [my_tdg_info] = mine, [info] = list };
			return r;
		}

		/// <summary>The personal raid boss the account has found ("personal_raid": its boss index), lasting until tomorrow; null when none.</summary>
		internal static JsonObject PersonalRaid(Account a)
		{
			if (a.Int("personal_raid") == 0)
				return null;
			return new JsonObject { [status] = 1, [boss_index] = a.Int("personal_raid"), [end_time] = DateTime.Now.Date.AddDays(1).ToString(strDateFormat) };
		}

		/// <summary>The big boss the account's guild has found ("bigboss": its map index); null when none.</summary>
		internal static JsonObject BigBoss(Account a)
		{
			if (a.Int("bigboss") == 0)
				return null;
			return new JsonObject { [boss_status] = 1, [map_index] = a.Int("bigboss") };
		}

		/// <summary>Dice counts and the next free die (tomorrow); sent with every dice reply, failed ones too and the lobby's.</summary>
		internal static JsonObject DiceInfo(Account a)
		{
			return new JsonObject { [normal_dice] = a.Int("dice_0"), [odd_dice] = a.Int("dice_1"), [even_dice] = a.Int("dice_2"), [refresh_time] = DateTime.Now.Date.AddDays(1).ToString(strDateFormat) };
		}

		/// <summary>The free-dice event of the account's seed, running from today for its days.</summary>
		static JsonObject DiceEvent(Account a)
		{
			JsonObject ev = a.data.Obj("dice_event");
			if (ev == null)
				return null;
			return new JsonObject
			{
				[event_id] = ev.Int("id"),
				[event_detail] = new JsonObject { [event_type] = 1, [event_subtype] = 0, [event_value] = ev.Int("value"), [start_time] = Today(), [end_time] = DateTime.Now.Date.AddDays(ev.Int("days")).ToString(strDateFormat) },
			};
		}

		[Packet(COMM_PROTOCOL_DESTINY_BUY_DICE)]
		static JsonObject BuyDice(Session s, JsonObject req)
		{
			Account a = s.account;
			int iType = req.Int(dice_type), iCount = req.Int(count);
			int iError = 0;
			if (iType < 0 || iType > 2 || iCount <= 0)
				iError = ERROR_INVAILD_DICE_TYPE;
			else if (!a.Spend("crystal", iCount * iDicePrice))
				iError = ERROR_Not_Enough_Crystal;
			else
				a.Add("dice_" + iType, iCount);
			JsonObject r = Wallet(Reply.Error(iError), a);
			r[dice_info] = DiceInfo(a);
			JsonObject ev = DiceEvent(a);
			if (ev != null)
				r[event_info] = ev;
			return r;
		}

		/// <summary>Bets on a block ahead of the piece; landing there pays the rate times the block gold.</summary>
		[Packet(COMM_PROTOCOL_DESTINY_BETTING)]
		static JsonObject Betting(Session s, JsonObject req)
		{
			Account a = s.account;
			int iType = req.Int(betting_type);
			if (iType < 1 || iType > BettingRate.Length)
				return Reply.Error(ERROR_INVAILD_DICE_TYPE);
			if (a.Int("dice_bet_rate") > 0)
				return Reply.Error(ERROR_ALREADY_BETTING_BLOCK);
			if (!a.Spend("crystal", BettingCrystal[iType - 1]))
				return Reply.Error(ERROR_Not_Enough_Crystal);
			int iPos = (a.Int("dice_position") + 1 + rand.Next(6)) % iDiceBoard;
			a.Set("dice_bet_position", iPos);
			a.Set("dice_bet_rate", BettingRate[iType - 1]);
			JsonObject r = Wallet(Reply.Ok(), a);
			r[position] = iPos;
			r[betting_rate] = BettingRate[iType - 1];
			return r;
		}

		/// <summary>Normal dice roll 1 to 6, odd ones 1, 3 or 5, even ones 2, 4 or 6.</summary>
		[Packet(COMM_PROTOCOL_DESTINY_ROLL_DICE)]
		static JsonObject RollDice(Session s, JsonObject req)
		{
			Account a = s.account;
			int iType = req.Int(dice_type);
			int iError = 0;
			if (iType < 0 || iType > 2)
				iError = ERROR_INVAILD_DICE_TYPE;
			else if (a.Int("dice_" + iType) <= 0)
				iError = ERROR_NOT_ENOUGH_DICE;
			JsonObject r = Reply.Error(iError);
			if (iError == 0)
			{
				a.Add("dice_" + iType, -1);
				int iSpot = iType == 0 ? 1 + rand.Next(6) : 2 * rand.Next(3) + (iType == 1 ? 1 : 2);
				int iOld = a.Int("dice_position"), iPos = (iOld + iSpot) % iDiceBoard;
				a.Set("dice_position", iPos);
				var roll = new JsonObject { [dice_spot] = iSpot, [position] = iPos, [betting_rate] = 0 };
				if (iPos < iOld)
				{
					a.Add("gold", iStartPassGold);
					roll[start_pass_reward] = new JsonObject { [item_index] = iGoldItemIndex, [bmsg] = 1 };
				}
				if (a.Int("dice_bet_rate") > 0 && a.Int("dice_bet_position") == iPos)
				{
					a.Add("gold", iBlockGold * a.Int("dice_bet_rate"));
					a.Set("dice_bet_rate", 0);
					roll[block_reward] = new JsonObject { [item_index] = iGoldItemIndex, [bmsg] = 1 };
				}
				r[roll_result] = roll;
				r[now_gold] = a.Long("gold");
				Wallet(r, a);
			}
			r[dice_info] = DiceInfo(a);
			JsonObject ev = DiceEvent(a);
			if (ev != null)
				r[event_info] = ev;
			return r;
		}
	}
}
