/*
 * Cancels a resource research before it finishes, sending the item index and applying the server's
 * reply. On success the returned item is rebuilt from item_type and item_info, and game key info
 * and rewardables are read. Popups are then shown, and the callback runs before the request data
 * is cleared.
 */
using UnityEngine;


/// <summary>
/// 자원 연구 완료 전에 취소 
/// </summary>
class NetWork_Resource_Research_Cancel : NetWork_Base 
{
    public NetWork_Resource_Research_Cancel()
    {
        packet_code = PacketCode.COMM_PROTOCOL_CANCEL_RESOURCE_RESEARCH;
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
        
        // The item popup appears only when an item came back with a positive iSub_Value; a zero
        // value shows nothing.
        if (newItemInfo != null && newItemInfo.iSub_Value > 0)
        {
            AccountInfo.ShowPopup_GetItem(newItemInfo);
        }

        int gameKeyValue = 0;
        jsonObj.GetField(ref gameKeyValue, packet_string.game_key);

        RecvNetData.ReadGameKeyInfo( jsonObj );

        // 획득한 보상이 있으면.....
        Singleton<AccountInfo>.instance.AddRewardables(jsonObj);
        // Runs after AddRewardables so that this reply's rewards are already recorded when the
        // popup is shown.
        Singleton<AccountInfo>.instance.ShowPopupRewardable();

        if (netCallback != null)
            netCallback.Invoke((ErrorCode)result);
        
        ClearData();
    }
}
