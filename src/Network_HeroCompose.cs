/*
 * Composes a hero from a main hero and one material plus a selected hero index, then applies the
 * result. On success Recv removes each hero and item listed in the reply from the account. It then
 * adds the new hero with its awaken state, chat notice and grade score. Afterwards it passes the
 * new hero to Lab_ResearchWishCtrl, shows rewardables and calls netCallback.
 */
using System;
using System.Collections.Generic;
class Network_HeroCompose:NetWork_Base
{
    public Network_HeroCompose()
    {
        packet_code = PacketCode.COMM_PROTOCOL_HERO_COMPOSE;
    }

    public void Send(long main_hero_seq, long material_hero_seq, int select_hero_index)
    {
        packet.Add(packet_string.hero_seq, main_hero_seq);
        // The material is always sent as slot 1 of the hero-sequence array.
        packet.Add(string.Format(packet_string.array_hero_seq_, Convert.ToString(1)), material_hero_seq);
        packet.Add(packet_string.hero_index, select_hero_index);
        NetWorkObject.instance.Send(this);
    }
    public override void Recv(string Packet)
    {
        JSONObject Root = JSONObject.Create(Packet);

        int error = 0;
        Root.GetField(ref error, packet_string.result);
        if (error != (int)ErrorCode.SUCCESS)
        {
            ErrorResult((ErrorCode)error);
            return;
        }

        JSONObject hero_info_arr = Root.GetField(packet_string.hero_info);

        if (!hero_info_arr.IsNull)
        {
            // Each listed hero_seq is removed only if the account holds it, so unknown sequences
            // are ignored.
            for (int i = 0, max = hero_info_arr.Count; i < max; i++)
            {
                long seq = 0;
                hero_info_arr[i].GetField(ref seq, packet_string.hero_seq);
                if (Singleton<AccountInfo>.instance.Heroes.ContainsKey(seq))
                    Singleton<AccountInfo>.instance.Heroes.Remove(seq);
            }
        }

        JSONObject item_info_arr = Root.GetField(packet_string.item_info);

        if (!item_info_arr.IsNull)
        {
            // Consumed items are removed the same way, by item_seq.
            for (int i = 0, max = item_info_arr.Count; i < max; i++)
            {
                long seq = 0;

                item_info_arr[i].GetField(ref seq, packet_string.item_seq);
                if (Singleton<AccountInfo>.instance.Items.ContainsKey(seq))
                    Singleton<AccountInfo>.instance.Items.Remove(seq);
            }
        }


        JSONObject newHeroArray = Root.GetField(packet_string.new_hero);

        // The new hero is added after the removals above.
        HeroInfo temp = RecvNetData.ReadHeroData(newHeroArray);

        if (temp != null)
        {
            Singleton<AccountInfo>.instance.Heroes.Add(temp.uid, temp);

            Singleton<AccountInfo>.instance.Pictorial.SetAwaken(temp);

            // The chat notice is tagged with the DoResearchWish location.
            Singleton<ChatManager>.instance.SendSystem_TakeItem(eGetItemLoc.DoResearchWish, SceneController.Mode, temp);

            double gradepoint = 0;
            newHeroArray.GetField(ref gradepoint, packet_string.grade_point);
            ResCreature res = Singleton<ResourceManager>.instance.GetResCreature(temp.heroIndex);

            if (res.Type == ResCreature.eType.Character || res.Type == ResCreature.eType.DeathKnight)
            {
                var groupData = Singleton<AccountInfo>.instance.Pictorial.DicBookData[res.GroupID];
                groupData.HeroScore = (float)gradepoint;

            }
        }
        // Runs whether or not a new hero was parsed, so the controller may receive null.
        SingletonTemplate<Lab_ResearchWishCtrl>.Instance.DoResultHero(temp);

        // Rewardables are shown before netCallback runs.
        Singleton<AccountInfo>.instance.AddRewardables(Root);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();

        if(netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        ClearData();
    }
}
