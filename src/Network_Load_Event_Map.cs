/*
 * Loads the list of event maps and rebuilds the stage's event map list from it. Send adds nothing
 * to the packet. On success Recv clears ListEventMapInfo and adds one EventMap for each array
 * entry whose start and end times both parse. An error reply leaves the existing list untouched.
 */
using System;
public class Network_Load_Event_Map : NetWork_Base
{
    public Network_Load_Event_Map()
    {
        packet_code = PacketCode.COMM_PROTOCOL_LOAD_EVENT_MAP;
    }
    /// <summary>
    /// The request carries only the packet code.
    /// </summary>
    public void Send()
    {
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

        JSONObject json_EventArray = Root.GetField(packet_string.Event);

        // Clearing happens before the null check, so a successful reply without an Event array
        // leaves the list empty.
        Singleton<AccountInfo>.instance.stage.ListEventMapInfo.Clear();

        if (json_EventArray != null)
        {
            for (int i = 0; i < json_EventArray.Count; i++)
            {
                int iEventID = 0;
                DateTime dtStart_Time = DateTime.MinValue;
                DateTime dtEnd_Time = DateTime.MinValue;

                // Each entry's id and times are read independently, so one bad entry does not stop
                // the rest.
                json_EventArray[i].GetField(ref iEventID, packet_string.event_id);

                string datetime_temp = string.Empty;
                json_EventArray[i].GetField(ref datetime_temp, packet_string.start_time);
                if (DateTime.TryParse(datetime_temp, out dtStart_Time) == false)
                {
                    dtStart_Time = DateTime.MaxValue;
                }
                datetime_temp = string.Empty;
                json_EventArray[i].GetField(ref datetime_temp, packet_string.end_time);
                if (DateTime.TryParse(datetime_temp, out dtEnd_Time) == false)
                {
                    dtEnd_Time = DateTime.MaxValue;
                }

                // An entry is dropped if either time fails to parse. For example, a valid start
                // with an empty end is dropped. A time that parses to exactly MaxValue is also
                // dropped.
                if (dtStart_Time != DateTime.MaxValue && dtEnd_Time != DateTime.MaxValue)
                {
                    // Entries are appended in reply order.
                    EventMap addInfo = new EventMap(iEventID, dtStart_Time, dtEnd_Time);
                    Singleton<AccountInfo>.instance.stage.ListEventMapInfo.Add(addInfo);
                }
            }
        }

        if(netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        ClearData();
    }
}
