using System.Collections.Generic;

/// <summary>
/// Loads a chosen opponent's detail: heroes, equipment, party and Kabbalah skills. refUserInfo must
/// be set before Send, and it is cleared when the reply arrives.
/// </summary>
public class NetWork_WinnersCup_Select_Target : NetWork_Base
{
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
		JSONObject jSONObject = JSONObject.Create(Packet);
		int field = 0;
		jSONObject.GetField(ref field, packet_string.result);
		if (field != 0)
		{
			ErrorResult((ErrorCode)field);
			// The reference is dropped on error too, so a later request cannot write into a stale
			// entry.
			refUserInfo = null;
			return;
		}
		JSONObject field2 = jSONObject.GetField(packet_string.info);
		if (field2 != null)
		{
			JSONObject field3 = field2.GetField(packet_string.hero);
			JSONObject field4 = field2.GetField(packet_string.item);
			JSONObject field5 = field2.GetField(packet_string.party);
			JSONObject field6 = field2.GetField(packet_string.party_slot);
			JSONObject field7 = field2.GetField(packet_string.Kavala);
			Dictionary<long, HeroInfo> dictionary = new Dictionary<long, HeroInfo>();
			Dictionary<long, EquipmentInfo> dictionary2 = new Dictionary<long, EquipmentInfo>();
			if (field3 != null)
			{
				for (int i = 0; i < field3.Count; i++)
				{
					HeroInfo value = RecvNetData.ReadHeroData(field3[i]);
					// Every hero shares one equipment dictionary, which is filled by the item loop
					// below.
					value.DicItems = dictionary2;
					int field8 = 0;
					field3[i].GetField(ref field8, packet_string.is_bot);
					// Dictionary.Add throws if the reply repeats a hero uid.
					dictionary.Add(value.uid, value);
				}
				refUserInfo.DetailInfo.DicHeros = dictionary;
			}
			if (field4 != null)
			{
				for (int j = 0; j < field4.Count; j++)
				{
					EquipmentInfo equipmentInfo = RecvNetData.ReadItemData(field4[j]);
					dictionary2.Add(equipmentInfo.uid, equipmentInfo);
				}
			}
			int field9 = 0;
			long field10 = 0L;
			int field11 = 0;
			field5.GetField(ref field9, packet_string.formation);
			field5.GetField(ref field10, packet_string.leader_hero_seq);
			field5.GetField(ref field11, packet_string.ver);
			refUserInfo.DetailInfo.eFormation = (PartyInfo.Formation)field9;
			refUserInfo.DetailInfo.lLeaderHeroSeq = field10;
			refUserInfo.DetailInfo.party_ver = field11;
			// One slot is read for each hero received, using keys that start at 1. For example, 3
			// heroes read array_slot_1 through array_slot_3.
			long[] array = new long[dictionary.Count];
			for (int k = 0; k < dictionary.Count; k++)
			{
				field6.GetField(ref array[k], Utility.Game.AppendForamtString(packet_string.array_slot_, k + 1));
			}
			refUserInfo.DetailInfo.HeroSeq = array;
			KabbalahInfo kabbalahInfo = new KabbalahInfo();
			if (field7 != null)
			{
				for (int l = 0; l < field7.Count; l++)
				{
					int out_id = 0;
					int out_lv = 0;
					RecvNetData.ReadKavalaData(field7[l], out out_id, out out_lv);
					kabbalahInfo.AddSkill(out_id, out_lv, 0);
				}
			}
			refUserInfo.DetailInfo.mKabbalahInfo = kabbalahInfo;
		}
		refUserInfo = null;
		if (netCallback != null)
		{
			netCallback((ErrorCode)field);
		}
		ClearData();
	}
}
