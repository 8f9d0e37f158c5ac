// The plain stand-in for the game's server: the winners cup's lobby, standings, bracket, top leagues and target detail.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	/// <summary>
	/// The account's "cup" is the cup as this server runs it: "round" (100 application, 16/8/4/2 the round
	/// being played, 0 none), "status", "ban"/"next_ban" ([grade 5, grade 4] UpgradeIDs), "periods"
	/// ([start, end] per period) and "rewards" ([crystal, soulstones] per round). An entrant has a
	/// "cup_entry": its league ("grade", "grade_index"), "last_round" reached, "group" and the match and
	/// points of each round, "attacks" left, "best" score per target seq, its defence "party"
	/// { "formation", "leader", "ver", "heroes": [{ "seq", "index", "slot", "grade", "level", "ev",
	/// "dk_floor", "bot", "items": [{ "seq", "index" }] }] } and "kavala" [{ "index", "level" }].
	/// </summary>
	static class CupHandlers
	{
		const int COMM_PROTOCOL_WINNERSCUP_MAINLOBBY = 5300;
		const int COMM_PROTOCOL_WINNERSCUP_ROUND_INFO = 5307;
		const int COMM_PROTOCOL_WINNERSCUP_TOP_LEAGUE_INDEX_LOAD = 5308;
		const int COMM_PROTOCOL_WINNERSCUP_LEAGUE_TOTAL_RESULT = 5309;
		const int COMM_PROTOCOL_WINNERSCUP_SELECT_TARGET = 5310;
		const int ERROR_WINNERSCUP_NOT_FOUND_ARENA_LEAGUE = 653;
		const int ERROR_WINNERSCUP_NOT_APPLY_USER = 654;
		const int ERROR_WINNERSCUP_NOT_MATCH_ROUND = 655;
		const int ERROR_WINNERSCUP_INVALID_ROUND_INDEX = 656;
		const int ERROR_WINNERSCUP_NOT_FOUND_ROUND_INFO = 657;
		const int ERROR_WINNERSCUP_INVALID_TARGET = 661;
		const int ERROR_WINNERSCUP_CANNOT_ATTACK_TARGET = 662;
		const int ERROR_WINNERSCUP_CHANGE_TARGET_PARTY = 665;

		const string user_seq = "1", db_index = "2", nickname = "9", level = "17", crystal = "21", hero_seq = "49",
			hero_index = "50", grade = "56", party_slot = "58", item_seq = "62", item_index = "63", Kavala = "79",
			leader_hero_seq = "107", league_grade = "123", status = "127", hero = "128", item = "129", party = "130",
			formation = "131", ver = "133", info = "151", target_seq = "153", now_trophy = "162", rank = "235",
			kavala_index = "267", kavala_level = "268", soulstone_cnt = "354", user_info = "422", point = "426",
			count = "438", reward = "469", start_time = "102", end_time = "543", is_bot = "725", current_banpick = "735",
			next_banpick = "736", winnerscup_grade = "737", winnerscup_grade_index = "738", round_16_group = "739",
			round_8_match = "740", round_semi_final_match = "741", last_round = "742", round_16_rank = "743",
			round_16_point = "744", round_8_point = "745", round_semi_final_point = "746", round_final_point = "747",
			round_info = "748", round = "749", status_info = "751", winnerscup_time = "753", grade_5 = "754",
			grade_4 = "755", round_param = "762", is_user_target = "763", deathknight_floor = "797", hero_ev = "912",
			array_slot_ = "1001_{0}";

		static JsonObject Entry(Account a) { return a.data.Obj("cup_entry"); }

		/// <summary>The entry's points in a round (16, 8, 4, 2).</summary>
		static int Point(JsonObject e, int iRound)
		{
			return e.Int(iRound == 16 ? "r16_point" : iRound == 8 ? "r8_point" : iRound == 4 ? "sf_point" : "final_point");
		}

		/// <summary>Who meets in a round: the group in the round of 16, the match number later, all in the final.</summary>
		static int Match(JsonObject e, int iRound)
		{
			return iRound == 16 ? e.Int("group") : iRound == 8 ? e.Int("r8_match") : iRound == 4 ? e.Int("sf_match") : 1;
		}

		static List<Account> League(Session s, int iGrade, int iIndex)
		{
			return s.server.accounts.All().Where(a => Entry(a) != null && Entry(a).Int("grade") == iGrade && Entry(a).Int("grade_index") == iIndex).ToList();
		}

		/// <summary>Those of the league who played the round, in one group or match.</summary>
		static List<Account> Opponents(List<Account> league, int iRound, int iMatch)
		{
			return league.Where(a => Entry(a).Int("last_round") <= iRound && Match(Entry(a), iRound) == iMatch).ToList();
		}

		/// <summary>1 + the number of the same group or match with more points in that round.</summary>
		static int Rank(List<Account> league, Account a, int iRound)
		{
			JsonObject e = Entry(a);
			return 1 + Opponents(league, iRound, Match(e, iRound)).Count(o => Point(Entry(o), iRound) > Point(e, iRound));
		}

		static JsonObject Banpick(JsonObject cup, string key)
		{
			JsonArray ban = cup.Arr(key) ?? new JsonArray(0, 0);
			return new JsonObject { [grade_5] = (int)ban[0], [grade_4] = (int)ban[1] };
		}

		[Packet(COMM_PROTOCOL_WINNERSCUP_MAINLOBBY)]
		static JsonObject MainLobby(Session s, JsonObject req)
		{
			JsonObject cup = s.account.data.Obj("cup") ?? new JsonObject();
			JsonObject reply = Reply.Ok();
			reply[status_info] = new JsonObject
			{
				[round] = cup.Int("round"), [status] = cup.Int("status"),
				[current_banpick] = Banpick(cup, "ban"), [next_banpick] = Banpick(cup, "next_ban"),
			};
			JsonArray times = new JsonArray();
			JsonArray periods = cup.Arr("periods") ?? new JsonArray();
			for (int i = 0; i < periods.Count; i++)
				times.Add(new JsonObject { [round] = i, [start_time] = (string)periods[i][0], [end_time] = (string)periods[i][1] });
			reply[winnerscup_time] = times;
			JsonArray rewards = new JsonArray();
			int[] arrRound = { 16, 8, 4, 2 };
			JsonArray listReward = cup.Arr("rewards") ?? new JsonArray();
			for (int i = 0; i < listReward.Count && i < arrRound.Length; i++)
				rewards.Add(new JsonObject { [round] = arrRound[i], [crystal] = (int)listReward[i][0], [soulstone_cnt] = (int)listReward[i][1] });
			reply[reward] = rewards;
			JsonObject e = Entry(s.account);
			if (e != null)
			{
				List<Account> league = League(s, e.Int("grade"), e.Int("grade_index"));
				reply[user_info] = new JsonObject
				{
					[last_round] = e.Int("last_round"), [winnerscup_grade] = e.Int("grade"), [winnerscup_grade_index] = e.Int("grade_index"),
					[round_16_group] = e.Int("group"), [round_16_point] = e.Int("r16_point"),
					[round_16_rank] = e.Int("last_round") <= 16 ? Rank(league, s.account, 16) : 0,
					[round_8_match] = e.Int("r8_match"), [round_8_point] = e.Int("r8_point"),
					[round_semi_final_match] = e.Int("sf_match"), [round_semi_final_point] = e.Int("sf_point"),
					[round_final_point] = e.Int("final_point"),
				};
			}
			return reply;
		}

		/// <summary>round_param picks the group of the round of 16, or the first match of the quarter-final half (1 or 3).</summary>
		[Packet(COMM_PROTOCOL_WINNERSCUP_ROUND_INFO)]
		static JsonObject RoundInfo(Session s, JsonObject req)
		{
			int iRound = req.Int(round), iParam = req.Int(round_param), iGrade = req.Int(winnerscup_grade), iIndex = req.Int(winnerscup_grade_index);
			if (iRound != 16 && iRound != 8 && iRound != 4 && iRound != 2)
				return Reply.Error(ERROR_WINNERSCUP_INVALID_ROUND_INDEX);
			int iCupRound = (s.account.data.Obj("cup") ?? new JsonObject()).Int("round");
			if (iCupRound == 0 || iCupRound == 100 || iRound < iCupRound)
				return Reply.Error(ERROR_WINNERSCUP_NOT_FOUND_ROUND_INFO);
			List<Account> league = League(s, iGrade, iIndex);
			if (league.Count == 0)
				return Reply.Error(ERROR_WINNERSCUP_NOT_FOUND_ARENA_LEAGUE);
			List<Account> shown = league.Where(a => Entry(a).Int("last_round") <= iRound).ToList();
			if (iRound == 16)
				shown = shown.Where(a => Entry(a).Int("group") == iParam).ToList();
			else if (iRound == 8)
				shown = shown.Where(a => Entry(a).Int("r8_match") == iParam || Entry(a).Int("r8_match") == iParam + 1).ToList();
			JsonObject mine = Entry(s.account);
			bool bPlaying = mine != null && iRound == iCupRound && mine.Int("last_round") == iRound && league.Contains(s.account);
			JsonArray users = new JsonArray();
			foreach (Account a in shown)
			{
				JsonObject e = Entry(a);
				JsonObject u = new JsonObject
				{
					[user_seq] = a.iUserSeq, [db_index] = a.Int("db_index"), [nickname] = a.Str("nickname"), [level] = a.Int("level"),
					[league_grade] = a.Int("arena_grade"), [last_round] = e.Int("last_round"), [round_16_group] = e.Int("group"),
					[round_16_rank] = Rank(league, a, 16), [round_8_match] = e.Int("r8_match"), [round_semi_final_match] = e.Int("sf_match"),
					[rank] = Rank(league, a, iRound), [now_trophy] = a.Int("trophy"),
				};
				u[iRound == 16 ? round_16_point : iRound == 8 ? round_8_point : iRound == 4 ? round_semi_final_point : round_final_point] = Point(e, iRound);
				bool bTarget = bPlaying && a != s.account && Match(e, iRound) == Match(mine, iRound);
				u[is_user_target] = bTarget ? 1 : 0;
				if (bTarget)
				{
					u[count] = mine.Int("attacks");
					u[point] = mine.Obj("best").Int(a.iUserSeq.ToString());
				}
				JsonArray heroes = new JsonArray();
				foreach (JsonObject h in (e.Obj("party").Arr("heroes") ?? new JsonArray()).Cast<JsonObject>())
					heroes.Add(new JsonObject
					{
						[hero_index] = h.Int("index"), [party_slot] = h.Int("slot"), [grade] = h.Int("grade"), [level] = h.Int("level"),
						[hero_ev] = h.Int("ev"), [deathknight_floor] = h.Int("dk_floor"),
					});
				u[party] = heroes;
				users.Add(u);
			}
			JsonObject roundInfo = new JsonObject { [round] = iRound, [winnerscup_grade] = iGrade, [winnerscup_grade_index] = iIndex, [user_info] = users };
			if (iRound == 16)
				roundInfo[round_16_group] = iParam;
			JsonObject reply = Reply.Ok();
			reply[round_info] = roundInfo;
			return reply;
		}

		/// <summary>Every league with entrants, by grade then index.</summary>
		[Packet(COMM_PROTOCOL_WINNERSCUP_TOP_LEAGUE_INDEX_LOAD)]
		static JsonObject TopLeagueIndexLoad(Session s, JsonObject req)
		{
			var leagues = s.server.accounts.All().Select(Entry).Where(e => e != null)
				.Select(e => (e.Int("grade"), e.Int("grade_index"))).Distinct().OrderBy(l => l.Item1).ThenBy(l => l.Item2).ToList();
			JsonArray list = new JsonArray();
			for (int i = 0; i < leagues.Count; i++)
				list.Add(new JsonObject { [rank] = i + 1, [winnerscup_grade] = leagues[i].Item1, [winnerscup_grade_index] = leagues[i].Item2 });
			JsonObject reply = Reply.Ok();
			reply[info] = list;
			return reply;
		}

		[Packet(COMM_PROTOCOL_WINNERSCUP_LEAGUE_TOTAL_RESULT)]
		static JsonObject LeagueTotalResult(Session s, JsonObject req)
		{
			List<Account> league = League(s, req.Int(winnerscup_grade), req.Int(winnerscup_grade_index));
			if (league.Count == 0)
				return Reply.Error(ERROR_WINNERSCUP_NOT_FOUND_ARENA_LEAGUE);
			JsonArray list = new JsonArray();
			foreach (Account a in league)
			{
				JsonObject e = Entry(a);
				list.Add(new JsonObject
				{
					[user_seq] = a.iUserSeq, [nickname] = a.Str("nickname"), [round_16_group] = e.Int("group"), [round_8_match] = e.Int("r8_match"),
					[round_semi_final_match] = e.Int("sf_match"), [last_round] = e.Int("last_round"), [now_trophy] = a.Int("trophy"),
				});
			}
			JsonObject reply = Reply.Ok();
			reply[winnerscup_grade] = req.Int(winnerscup_grade);
			reply[winnerscup_grade_index] = req.Int(winnerscup_grade_index);
			reply[info] = list;
			return reply;
		}

		/// <summary>The target's defence party; ver is the party version the client holds (0: none yet).</summary>
		[Packet(COMM_PROTOCOL_WINNERSCUP_SELECT_TARGET)]
		static JsonObject SelectTarget(Session s, JsonObject req)
		{
			JsonObject mine = Entry(s.account);
			if (mine == null)
				return Reply.Error(ERROR_WINNERSCUP_NOT_APPLY_USER);
			int iRound = req.Int(round);
			if (iRound != (s.account.data.Obj("cup") ?? new JsonObject()).Int("round") || mine.Int("last_round") != iRound)
				return Reply.Error(ERROR_WINNERSCUP_NOT_MATCH_ROUND);
			Account target = s.server.accounts.Find(req.Long(target_seq));
			JsonObject e = target == null ? null : Entry(target);
			if (e == null || target == s.account || e.Int("grade") != mine.Int("grade") || e.Int("grade_index") != mine.Int("grade_index"))
				return Reply.Error(ERROR_WINNERSCUP_INVALID_TARGET);
			if (e.Int("last_round") > iRound || Match(e, iRound) != Match(mine, iRound))
				return Reply.Error(ERROR_WINNERSCUP_CANNOT_ATTACK_TARGET);
			JsonObject p = e.Obj("party") ?? new JsonObject();
			if (req.Int(ver) != 0 && req.Int(ver) != p.Int("ver"))
				return Reply.Error(ERROR_WINNERSCUP_CHANGE_TARGET_PARTY);
			JsonArray heroes = new JsonArray(), items = new JsonArray(), kavala = new JsonArray();
			JsonObject slots = new JsonObject();
			List<JsonObject> listHero = (p.Arr("heroes") ?? new JsonArray()).Cast<JsonObject>().OrderBy(h => h.Int("slot")).ToList();
			for (int i = 0; i < listHero.Count; i++)
			{
				JsonObject h = listHero[i];
				heroes.Add(new JsonObject { [hero_seq] = h.Long("seq"), [hero_index] = h.Int("index"), [is_bot] = h.Int("bot") });
				foreach (JsonObject it in (h.Arr("items") ?? new JsonArray()).Cast<JsonObject>())
					items.Add(new JsonObject { [item_seq] = it.Long("seq"), [item_index] = it.Int("index") });
				slots[string.Format(array_slot_, i + 1)] = h.Long("seq");
			}
			foreach (JsonObject k in (e.Arr("kavala") ?? new JsonArray()).Cast<JsonObject>())
				kavala.Add(new JsonObject { [kavala_index] = k.Int("index"), [kavala_level] = k.Int("level") });
			JsonObject reply = Reply.Ok();
			reply[info] = new JsonObject
			{
				[hero] = heroes, [item] = items, [party_slot] = slots, [Kavala] = kavala,
				[party] = new JsonObject { [formation] = p.Int("formation"), [leader_hero_seq] = p.Long("leader"), [ver] = p.Int("ver") },
			};
			return reply;
		}
	}
}
