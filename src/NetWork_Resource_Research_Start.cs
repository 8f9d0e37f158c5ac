/*
 * Starts a resource research for an item index and work count. On success the reply's item index,
 * count, use count and end time are handed to Lab_ResearchResCtrl, and game key info is refreshed
 * before the callback runs. HandlingError overrides the base handling for a missing-material code.
 */
using System;
using UnityEngine;

/// <summary>
/// 자원 연구 시작
/// </summary>
class NetWork_Resource_Research_Start : NetWork_Base 
{
    public NetWork_Resource_Research_Start()
    {
        packet_code = PacketCode.COMM_PROTOCOL_START_RESOURCE_RESEARCH;
    }

    public void Send(int item_index, int work_count)
    {
        packet.Add(packet_string.item_index, item_index);
        packet.Add(packet_string.count, work_count);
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

        int itemIndex = 0;
        jsonObj.GetField(ref itemIndex, packet_string.item_index);

        int count = 0;
        jsonObj.GetField(ref count, packet_string.count);

        DateTime endTime;
        string endTimeStr = string.Empty;
        jsonObj.GetField(ref endTimeStr, packet_string.end_time);
        if (!System.DateTime.TryParse(endTimeStr, out endTime))
        {
            // A missing or unparsable end time becomes MaxValue, the same fallback the load reply
            // uses.
            endTime = DateTime.MaxValue;
        }


        int useCount = 0;
        jsonObj.GetField(ref useCount, packet_string.use_count);

        SingletonTemplate<Lab_ResearchResCtrl>.Instance.AddResourceItem(itemIndex, count, useCount, endTime);

        // Game key info is read from the same reply after the research entry has been stored.
        RecvNetData.ReadGameKeyInfo( jsonObj );


        if (netCallback != null)
            netCallback.Invoke((ErrorCode)result);

        ClearData();
    }

    public override eErrorAction HandlingError(ErrorCode _code, string Packet = null)
    {
        // A not-enough-material error shows a confirm popup with a localized lab message and
        // returns None; every other code goes to the base handling.
        if (_code == ErrorCode.ERROR_Not_Enough_Meterial)
        {
            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Localization.Get(LocKeys.Laboratory_ResearchMsg3));

            return eErrorAction.None;
        }

        return base.HandlingError(_code, Packet);
    }

}
