/*
 * Loads a chosen winners-cup opponent's full party data into the DetailInfo of the
 * ArenaCupUserInfo held in refUserInfo. The caller must set refUserInfo, with a DetailInfo, before
 * the reply arrives. Recv writes heroes, formation, leader, party version, slot hero sequences and
 * kabbalah skills into it. refUserInfo is cleared on both error and success, so it must be set
 * again for each request.
 */
using System.Collections.Generic;

public class NetWork_WinnersCup_Select_Target : NetWork_Base
{
	/// <summary>
	/// Only settable from outside; Recv is the only reader.
	/// </summary>
	public ArenaCupUserInfo refUserInfo
	{
		private get;
		set;
	}

	public NetWork_WinnersCup_Select_Target()
	{
		packet_code = PacketCode.COMM_PROTOCOL_WINNERSCUP_SELECT_TARGET;
	}

	public void Send(int round, int ver, long target_seq, int target_db_index)
	{
		packet.Add(packet_string.round, round);
		packet.Add(packet_string.ver, ver);
		packet.Add(packet_string.target_seq, target_seq);
		packet.Add(packet_string.target_db_index, target_db_index);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject jsonPacket = JSONObject.Create(Packet);
		int iResult = 0;
		jsonPacket.GetField(ref iResult, packet_string.result);
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult);
			refUserInfo = null;
			return;
		}
		JSONObject jsonInfo = jsonPacket.GetField(packet_string.info);
		if (jsonInfo != null)
		{
			JSONObject jsonHero = jsonInfo.GetField(packet_string.hero);
			JSONObject jsonItem = jsonInfo.GetField(packet_string.item);
			JSONObject jsonParty = jsonInfo.GetField(packet_string.party);
			JSONObject jsonPartySlot = jsonInfo.GetField(packet_string.party_slot);
			JSONObject jsonKavala = jsonInfo.GetField(packet_string.Kavala);
			Dictionary<long, HeroInfo> dicHeroes = new Dictionary<long, HeroInfo>();
			Dictionary<long, EquipmentInfo> dicItems = new Dictionary<long, EquipmentInfo>();
			if (jsonHero != null)
			{
				for (int i = 0; i < jsonHero.Count; i++)
				{
					HeroInfo hero = RecvNetData.ReadHeroData(jsonHero[i]);
					// Every hero shares this one item dictionary, so items added in the loop below
					// are visible through each hero's DicItems.
					hero.DicItems = dicItems;
					int iIsBot = 0;
					jsonHero[i].GetField(ref iIsBot, packet_string.is_bot);
					// Dictionary.Add throws if two heroes share a uid.
					dicHeroes.Add(hero.uid, hero);
				}
				refUserInfo.DetailInfo.DicHeros = dicHeroes;
			}
			if (jsonItem != null)
			{
				for (int j = 0; j < jsonItem.Count; j++)
				{
					EquipmentInfo equipmentInfo = RecvNetData.ReadItemData(jsonItem[j]);
					dicItems.Add(equipmentInfo.uid, equipmentInfo);
				}
			}
			int iFormation = 0;
			long lLeaderHeroSeq = 0L;
			int iPartyVer = 0;
			// The party field is read without a null check, so it must be present whenever info
			// is.
			jsonParty.GetField(ref iFormation, packet_string.formation);
			jsonParty.GetField(ref lLeaderHeroSeq, packet_string.leader_hero_seq);
			jsonParty.GetField(ref iPartyVer, packet_string.ver);
			refUserInfo.DetailInfo.eFormation = (PartyInfo.Formation)iFormation;
			refUserInfo.DetailInfo.lLeaderHeroSeq = lLeaderHeroSeq;
			refUserInfo.DetailInfo.party_ver = iPartyVer;
			// One slot is read per hero received, with keys built from array_slot_ and k + 1. With
			// three heroes, slots 1 to 3 fill heroSeqs[0] to heroSeqs[2].
			long[] heroSeqs = new long[dicHeroes.Count];
			for (int k = 0; k < dicHeroes.Count; k++)
			{
				jsonPartySlot.GetField(ref heroSeqs[k], Utility.Game.AppendForamtString(packet_string.array_slot_, k + 1));
			}
			refUserInfo.DetailInfo.HeroSeq = heroSeqs;
			// A new KabbalahInfo replaces the old one even when Kavala is absent, which leaves it
			// with no skills.
			KabbalahInfo kabbalahInfo = new KabbalahInfo();
			if (jsonKavala != null)
			{
				for (int l = 0; l < jsonKavala.Count; l++)
				{
					int out_id = 0;
					int out_lv = 0;
					RecvNetData.ReadKavalaData(jsonKavala[l], out out_id, out out_lv);
					kabbalahInfo.AddSkill(out_id, out_lv, 0);
				}
			}
			refUserInfo.DetailInfo.mKabbalahInfo = kabbalahInfo;
		}
		refUserInfo = null;
		if (netCallback != null)
		{
			netCallback((ErrorCode)iResult);
		}
		ClearData();
	}
}
