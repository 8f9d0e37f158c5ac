/*
 * Sends a transmutation request as a single string and applies the resulting equipment. On success
 * the new equipment is flagged as new, added to Items and shown in the combine result popup.
 * Consumed items are then removed by numbered keys, and rewardables are shown before netCallback.
 */
using System.Collections.Generic;
using System.Text;
class Network_Item_Transmutation : NetWork_Base
{
    public Network_Item_Transmutation()
    {
        packet_code = PacketCode.COMM_PROTOCOL_ITEM_TRANSMUTATION;
    }
    /// <summary>
    /// The string is sent unchanged under the item_transmutation key.
    /// </summary>
    public void send(string item_transmutation)
    {
        packet.Add(packet_string.item_transmutation, item_transmutation);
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

        //합성 처리
        JSONObject newEquipmentArray = Root.GetField(packet_string.ItemInfo);

        EquipmentInfo newEquipment = RecvNetData.ReadItemData(newEquipmentArray);
        if (newEquipment != null)
        {
            newEquipment.isNew = true;
            Singleton<AccountInfo>.instance.Items.Add(newEquipment.uid, newEquipment);

            // The popup variant depends on the grade: a grade equal to the one selected in
            // Popup_CombineEQ opens the one-argument form, and any other grade passes true.
            if (Popup_CombineEQ.instance.SelectedItemGrade == newEquipment.grade)
            {
                Popup_CombineResultEQ.instance.OpenPopup(newEquipment);
            }
            else
            {
                Popup_CombineResultEQ.instance.OpenPopup(newEquipment, true);
            }
        }

        #region [아이템 전부 펑처리]

        // The new item is added before deletions run. A delete_item_num of n reads keys 1 to n,
        // and held keys are removed.
        StringBuilder cachedStr = NetWork_Base.sb;
        // 아이템 펑처리
        int iCachedCount = 0;
        Root.GetField(ref iCachedCount, packet_string.delete_item_num);
        for (int i = 0; i < iCachedCount; i++)
        {
            cachedStr.Length = 0;
            cachedStr.AppendFormat(packet_string.array_del_item_seq_, (i + 1));
            long delKey = 0;
            Root.GetField(ref delKey, cachedStr.ToString());
            if (Singleton<AccountInfo>.instance.Items.ContainsKey(delKey))
            {
                Singleton<AccountInfo>.instance.Items.Remove(delKey);
            }
        }

        #endregion

        // Rewardables are queued and shown only on the success path, before the callback.
        Singleton<AccountInfo>.instance.AddRewardables(Root);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();

        if (netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        ClearData();
    }
}
