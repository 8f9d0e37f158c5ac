/// <summary>
/// Sends a grade point for a hero group and, on success, updates that group's pictorial book entry.
/// The reply's hero_group_id selects the entry, and a positive item_index marks the gift as
/// received and requests a popup. An error reply goes to ErrorResult, and neither the book nor
/// netCallback is touched.
/// </summary>
class Network_Give_Hero_Grade_Point : NetWork_Base
{
    public Network_Give_Hero_Grade_Point()
    {
        packet_code = PacketCode.COMM_PROTOCOL_GIVE_HERO_GRADE_POINT;
    }
    /// <summary>
    /// Only the group id and point are sent. The instance keeps no copy of them, so Recv relies on
    /// the ids echoed in the reply.
    /// </summary>
    public void Send(int hero_group_id, int grade_point)
    {
        packet.Add(packet_string.hero_group_id, hero_group_id);
        packet.Add(packet_string.grade_point, grade_point);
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

        
        // Both values come from the reply, so the entry updated is the one the reply names, not
        // necessarily the one sent.
        int hero_group_id = 0;
        int item_index = 0;
        Root.GetField(ref hero_group_id, packet_string.hero_group_id);
        Root.GetField(ref item_index, packet_string.item_index);

        var pictorialBookData = Singleton<AccountInfo>.instance.Pictorial.DicBookData[hero_group_id];
        // bGetGift latches. Once true, a later item_index of 0 cannot clear it. If it is false, it
        // becomes true only when item_index is positive; for example, 5 sets it, and 0 keeps it
        // false.
        if (pictorialBookData.bGetGift == false)
        {
            pictorialBookData.bGetGift = item_index > 0 ? true : false;
        }
        // bNeedPopup is only ever raised here and never cleared.
        if (item_index > 0)
        {
            pictorialBookData.bNeedPopup = true;
        }

        if (netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        ClearData();
    }
}
