/*
 * Collects a finished resource research for the given item index. On success the granted item is
 * built from item_type and item_info and shown. Rewardables are then added and their popup shown,
 * and finally the callback runs and the request data is cleared.
 */
using UnityEngine;

/// <summary>
/// 자원 연구 수령
/// </summary>
class NetWork_Resource_Research_Get : NetWork_Base 
{
    public NetWork_Resource_Research_Get()
    {
        packet_code = PacketCode.COMM_PROTOCOL_GET_RESOURCE_RESEARCH;
    }

    public void Send(int item_index)
    {
        packet.Add(packet_string.item_index, item_index);
        Singleton<NetWorkObject>.instance.Send(this);
    }

    public override void Recv(string Packet)
    {

        JSONObject jsonObj = JSONObject.Create(Packet);

        int result = 0;
        jsonObj.GetField(ref result, packet_string.result);

        if (result != (int)ErrorCode.SUCCESS)
        {
            ErrorResult((ErrorCode)result);
            return;
        }

        int itemType = 0;
        jsonObj.GetField(ref itemType, packet_string.item_type);

        JSONObject itemInfoObj = jsonObj.GetField(packet_string.item_info);

        ItemInfo newItemInfo = RecvNetData.RecvItem((ResItem.eType)itemType, itemInfoObj);

        // Unlike the cancel reply, any non-null item triggers the popup, whatever its iSub_Value.
        if (newItemInfo != null)
        {
            AccountInfo.ShowPopup_GetItem(newItemInfo);
        }

        // 획득한 보상이 있으면.....
        Singleton<AccountInfo>.instance.AddRewardables(jsonObj);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();

        if (netCallback != null)
            netCallback.Invoke((ErrorCode)result);


        ClearData();
    }
}
