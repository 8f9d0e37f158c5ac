/// <summary>
/// Claims the reward for one quest level and shows the item it grants. Send passes the quest index
/// and reward level. Recv checks two codes, the top-level result and then sub_result inside
/// quest.quest_reward, and stops with ErrorResult on either. Otherwise it builds the reward item,
/// shows the get-item popup when one was produced, applies and shows rewardables and calls the
/// callback.
/// </summary>
public class NetWork_QuestReward : NetWork_Base
{
    public NetWork_QuestReward() { packet_code = PacketCode.COMM_PROTOCOL_QUEST_REWARD; }

    public void Send(int quest_index, int reward_level)
    {
        packet.Add(packet_string.quest_index, quest_index);
        packet.Add(packet_string.quest_level, reward_level);
        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {
        JSONObject jsonPacket = JSONObject.Create(Packet, -2, false, false);

        int iResult = 0;
        jsonPacket.GetField(ref iResult, packet_string.result);
        if (iResult != 0)
        {
            ErrorResult((ErrorCode)iResult);
            return;
        }
        JSONObject jsonQuest = jsonPacket.GetField(packet_string.quest);
        JSONObject jsonReward = jsonQuest.GetField(packet_string.quest_reward);

        // iResult is reused, so on success the callback receives the sub_result value, which is 0
        // at that point.
        jsonReward.GetField(ref iResult, packet_string.sub_result);
        if (iResult != 0)
        {
            ErrorResult((ErrorCode)iResult);
            return;
        }

        JSONObject jsonItem = jsonReward.GetField(packet_string.reward_item);

        int item_type = 0;
        jsonItem.GetField(ref item_type, packet_string.item_type);
        JSONObject jsonItemInfo = jsonItem.GetField(packet_string.item_info);

        ItemInfo rewardItem = RecvNetData.RecvItem((ResItem.eType)item_type, jsonItemInfo);
        // A null result from RecvItem skips the popup but still applies rewardables and calls the
        // callback.
        if (rewardItem != null)
        {
            AccountInfo.ShowPopup_GetItem(rewardItem, null, eGetItemLoc.QuestReward, true);
        }

        Singleton<AccountInfo>.instance.AddRewardables(jsonPacket);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();

        if (netCallback != null)
            netCallback((ErrorCode)iResult);
        ClearData();
    }
}
