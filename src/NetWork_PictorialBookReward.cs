/// <summary>
/// Claims a pictorial book reward for one hero group and shows the crystals it grants. Send passes
/// the group id, the awaken state being claimed and a 0/1 death knight flag. On success, Recv marks
/// the reward as taken, refreshes crystal info and opens an image popup with the localized crystal
/// count. The reward is marked either for the reply's awaken state or, when reward_deathknight is
/// nonzero, as the death knight reward.
/// </summary>
public class NetWork_PictorialBookReward : NetWork_Base
{
    public NetWork_PictorialBookReward() { packet_code = PacketCode.COMM_PROTOCOL_PICTORIAL_BOOK_REWARD; }

    public void Send(int iHeroGroupId, int iRewardAwakenState, int is_deathknight = 0)
    {
        packet.Add(packet_string.hero_group_id, iHeroGroupId);
        packet.Add(packet_string.awaken_state, iRewardAwakenState);
        packet.Add(packet_string.is_deathknight, is_deathknight);
        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {
        JSONObject jsonPacket = JSONObject.Create(Packet, -2, false, false);

        int iResult = 0;
        jsonPacket.GetField(ref iResult, packet_string.result);
        if (iResult != 0)
        {
            // Unlike the raid requests, only the error code is passed here, without the raw
            // packet.
            ErrorResult((ErrorCode)iResult);
            return;
        }

        int iHeroGroupId = 0;
        jsonPacket.GetField(ref iHeroGroupId, packet_string.hero_group_id);

        int iRewardDeathKnight = 0;
        jsonPacket.GetField(ref iRewardDeathKnight, packet_string.reward_deathknight);

        // The reply's reward_deathknight value, not the flag that was sent, decides which record
        // is marked.
        if (iRewardDeathKnight == 0)
        {
            int iRewardAwakenState = 0;
            jsonPacket.GetField(ref iRewardAwakenState, packet_string.reward);

            Singleton<AccountInfo>.instance.Pictorial.SetTakeReward(iHeroGroupId, iRewardAwakenState);
        }

        else
        {
            Singleton<AccountInfo>.instance.Pictorial.SetTakeReward_DeathKnight(iHeroGroupId);
        }

        int iPictorialCrystal = 0;
        jsonPacket.GetField(ref iPictorialCrystal, packet_string.pictorial_reward);
        RecvNetData.ReadCrystalInfo(jsonPacket);

        Utility.Game.sharedSB.Length = 0;
        // The crystal amount from pictorial_reward is passed as the first format argument of the
        // localized CrystalCount text.
        Utility.Game.sharedSB.AppendFormat(Localization.Get("CrystalCount"), iPictorialCrystal);
        Singleton_AssetUI<Popup_MessageImage>.instance.OpenPopup_CustomImage(Utility.Game.sharedSB.ToString(), string.Empty, "Atlas01/CommonAtlas/Icon_Jewel", true);

        // Emptied again so the shared builder is left blank for its next user.
        Utility.Game.sharedSB.Length = 0;

        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();
    }
}
