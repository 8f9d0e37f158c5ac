/*
 * Send puts the request type into the packet and hands it to NetWorkObject. Recv then reads the
 * reply into the AccountInfo singleton. A failing result goes to ErrorResult before anything is
 * written. On success the lobby fields, crystals, keys, battle stones, clear tickets and score
 * points are read. ReadWholeAccount runs only when the reply carries a hero list, whatever type
 * was sent. The callback then gets the result, and ClearData runs last.
 */
using System;

/// <summary>
/// Asks for the account's lobby data: nickname, level, gold, crystals, keys, new mail, guild, whether the arena
/// cup shows, and the server's clock; with TypeWholeAccount also the rest of the account (see ReadWholeAccount).
/// </summary>
public class NetWork_MainLobbyCall : NetWork_Base
{
	public const int TypeWholeAccount = 1;

	public NetWork_MainLobbyCall()
	{
		packet_code = PacketCode.COMM_PROTOCOL_MAINLOBBY_CALL;
	}

	public void Send(int iType)
	{
		packet.Add(packet_string.type, iType);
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

		AccountInfo info = Singleton<AccountInfo>.instance;
		Root.GetField(ref info.account.Nickname, packet_string.nickname);
		Root.GetField(ref info.account.Level, packet_string.level);
		Root.GetField(ref info.account.Exp, packet_string.exp);
		Root.GetField(ref info.account.Gold, packet_string.gold);
		Root.GetField(ref info.iNewMessageCount, packet_string.new_message);
		Root.GetField(ref info.guild.uid, packet_string.guild_seq);
		Root.GetField(ref info.guild.name, packet_string.guild_name);
		int iArenaCup = 0;
		Root.GetField(ref iArenaCup, packet_string.winnerscup);
		// Only exactly 1 shows the cup; 0 or any other value hides it.
		info.IsShowArenaCup = iArenaCup == 1;
		string strTime = string.Empty;
		DateTime dtServer;
		// ServerTime changes only when the field is present and parses; otherwise the previous
		// clock is kept.
		if (Root.GetField(ref strTime, packet_string.time) && DateTime.TryParse(strTime, out dtServer))
			AccountInfo.ServerTime = dtServer;
		RecvNetData.ReadCrystalInfo(Root);
		RecvNetData.ReadGameKeyInfo(Root);
		RecvNetData.ReadBattleStoneInfo(Root);
		info.account.UpdateMaxValue();
		Root.GetField(ref info.account.Clearticket, packet_string.clear_ticket);
		Root.GetField(ref info.account.AccountScorePoint, packet_string.as_point);
		// The hero list alone decides whether the rest is read; a reply without it leaves heroes,
		// items, stages and the rest as they were.
		if (Root.GetField(packet_string.hero) != null)
			ReadWholeAccount(Root, info);

		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}

	/// <summary>Heroes, items, the story party, collection pages, story stars and open stages, dice, connect-time rewards, and the bosses found.</summary>
	static void ReadWholeAccount(JSONObject Root, AccountInfo info)
	{
		// This list is not null-checked because the caller only comes here when the hero field is
		// present.
		JSONObject list = Root.GetField(packet_string.hero);
		info.Heroes.Clear();
		for (int i = 0; i < list.Count; i++)
		{
			HeroInfo hero = RecvNetData.ReadHeroData(list[i]);
			// Heroes are keyed by uid, so a repeated uid keeps the last one read.
			info.Heroes[hero.uid] = hero;
		}
		list = Root.GetField(packet_string.item);
		info.Items.Clear();
		for (int i = 0; list != null && i < list.Count; i++)
		{
			EquipmentInfo item = RecvNetData.ReadItemData(list[i]);
			info.Items[item.uid] = item;
		}

		list = Root.GetField(packet_string.party_slot);
		// STORY maps to party 0 from PartyManager's start, so this lookup always finds a party.
		PartyInfo party = info.PartyManager.GetParty(info.PartyManager.dicPartyIndex[eBattleMode.STORY]);
		party.RemoveAllSlot();
		// The loop runs over the party's own slot count. The key is built from array_slot_ and i +
		// 1, so slot 0 is read from the key numbered 1.
		for (int i = 0; list != null && i < party.GetSlotCount(); i++)
			list.GetField(ref party.SlotUID[i], Utility.Game.AppendForamtString(packet_string.array_slot_, i + 1));

		list = Root.GetField(packet_string.pictorialbook);
		info.Pictorial.DicBookData.Clear();
		for (int i = 0; list != null && i < list.Count; i++)
		{
			int iGroup = 0;
			PictorialInfo.BookData page = new PictorialInfo.BookData();
			list[i].GetField(ref iGroup, packet_string.hero_group_id);
			list[i].GetField(ref page.iAwaken, packet_string.awaken_state);
			list[i].GetField(ref page.HeroScore, packet_string.grade_point);
			info.Pictorial.DicBookData[iGroup] = page;
		}
		// After the book is rebuilt from the reply, each owned hero raises its group's page to at
		// least its own awakening, making the page if the reply had none.
		foreach (HeroInfo hero in info.Heroes.Values)
			info.Pictorial.SetAwaken(hero);

		list = Root.GetField(packet_string.stage_star);
		info.stage.DicStageStar.Clear();
		for (int i = 0; list != null && i < list.Count; i++)
		{
			int iMap = 0, iStar = 0;
			list[i].GetField(ref iMap, packet_string.map_index);
			list[i].GetField(ref iStar, packet_string.star);
			info.stage.DicStageStar[iMap] = iStar;
		}
		list = Root.GetField(packet_string.open_map_index);
		info.stage.DicSubStage.Clear();
		for (int i = 0; list != null && i < list.Count; i++)
		{
			int iMap = 0;
			list[i].GetField(ref iMap, packet_string.map_index);
			ResMap rm = Singleton<ResourceManager>.instance.GetResMap(iMap);
			if (rm != null)
				info.stage.DicSubStage[rm.Continent * 100 + (int)rm.Difficulty] = rm.Stage;
		}

		list = Root.GetField(packet_string.dice_info);
		// Without dice info the counts are left as they were.
		if (list != null)
		{
			short sNormal = 0, sOdd = 0, sEven = 0;
			list.GetField(ref sNormal, packet_string.normal_dice);
			list.GetField(ref sOdd, packet_string.odd_dice);
			list.GetField(ref sEven, packet_string.even_dice);
			SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshDiceCount(sNormal, sOdd, sEven);
		}

		list = Root.GetField(packet_string.conditions);
		info.DicOnlineReward.Clear();
		for (int i = 0; list != null && i < list.Count; i++)
		{
			int iCondition = 0;
			OnlineRewardInfo reward = new OnlineRewardInfo();
			list[i].GetField(ref iCondition, packet_string.event_condition_id);
			list[i].GetField(ref reward.reward_time, packet_string.condition_value);
			list[i].GetField(ref reward.is_rewarded, packet_string.is_recv);
			info.DicOnlineReward[iCondition] = reward;
		}

		list = Root.GetField(packet_string.personalraid);
		// Play info is read only when the state read returns nonzero.
		if (list != null && RecvNetData.ReadPersonalRaid_StateInfo(list) != 0)
			RecvNetData.ReadPersonalRaid_PlayInfo(list);
		// This is read from the root whether or not the raid block is present.
		RecvNetData.ReadBigBossBattleNoti(Root);
	}
}
