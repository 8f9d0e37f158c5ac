/*
 * Loads every resource research slot from the server and rebuilds the client's research state from
 * it. Recv resets two shared earliest-end-time fields on AccountInfo, then walks the
 * resource_research_info array. Each entry is passed to Lab_ResearchResCtrl when that controller
 * exists, and both fields are lowered to the earliest parsable end time.
 */
using System;
using UnityEngine;

/// <summary>
/// 자원 연구 정보 모두 받아오기 (다른 네트워크에 있으면 자원 연구중에 튕기면 데이터가 못내려 옴)
/// </summary>
class NetWork_Resource_Research_Load : NetWork_Base 
{
    public NetWork_Resource_Research_Load()
    {
        packet_code = PacketCode.COMM_PROTOCOL_LOAD_RESOURCE_RESEARCH;
    }

    public void Send()
    {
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

        // Both fields start at MaxValue so any real end time replaces them; with an empty array
        // they stay at MaxValue. Entries ending at 12:00 and 09:00 leave both fields at 09:00.
        Singleton<AccountInfo>.instance.DTRecentlyResearchTime = DateTime.MaxValue;
        Singleton<AccountInfo>.instance.dtSoonEndResearchTime = DateTime.MaxValue;

        JSONObject resResearchInfoArrayObj = jsonObj.GetField(packet_string.resource_research_info);
        for (int i = 0; i < resResearchInfoArrayObj.Count; i++)
        {
            int itemIndex = 0;
            resResearchInfoArrayObj[i].GetField(ref itemIndex, packet_string.item_index);

            int count = 0;
            resResearchInfoArrayObj[i].GetField(ref count, packet_string.count);

            int useCount = 0;
            resResearchInfoArrayObj[i].GetField(ref useCount, packet_string.use_count);


            DateTime endTime;
            string endTimeStr = string.Empty;
            resResearchInfoArrayObj[i].GetField(ref endTimeStr, packet_string.end_time);
            if( !System.DateTime.TryParse(endTimeStr, out endTime) )
            {
				// An unparsable end time is passed on as MaxValue and is kept out of the
				// earliest-time tracking.
				endTime = DateTime.MaxValue;
			}
			else
			{
                if (endTime < Singleton<AccountInfo>.instance.DTRecentlyResearchTime)
                    Singleton<AccountInfo>.instance.DTRecentlyResearchTime = endTime;

                if (endTime < Singleton<AccountInfo>.instance.dtSoonEndResearchTime)
                    Singleton<AccountInfo>.instance.dtSoonEndResearchTime = endTime;
			}

            
            // When the controller is not allocated the entry is skipped, but the end-time fields
            // above have already been updated from it.
            if (SingletonTemplate<Lab_ResearchResCtrl>.IsAllocate())
                SingletonTemplate<Lab_ResearchResCtrl>.Instance.AddResourceItem(itemIndex, count, useCount, endTime);
        }


        if (netCallback != null)
            netCallback.Invoke((ErrorCode)result);

        ClearData();
    }

}
