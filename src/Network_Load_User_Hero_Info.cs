/*
 * Fetches another user's hero and its equipment, and keeps the results in a small cache in
 * NetDataManager.ListCacheHeroItem. A single timestamp, DTLastRecvTime, controls how long that
 * cache is trusted. Send skips the request and reports SUCCESS when the hero is cached, the
 * timestamp is under three minutes old and the cache holds at most five entries. Recv builds the
 * hero with its items and replaces any cached copy with the same uid. Otherwise it evicts the
 * oldest entry when the timestamp has expired or the cache is full, then appends the hero.
 */
using System;
using System.Collections.Generic;
public class Network_Load_User_Hero_Info : NetWork_Base
{
    /// <summary>
    /// This is the maximum number of cached heroes, as enforced by the eviction in Recv.
    /// </summary>
    const int MaxCacheHeroItemCount = 5;
    /// <summary>
    /// This is the age, in minutes, beyond which the timestamp forces a resend and allows eviction.
    /// </summary>
    const int MaxCacheHeroRecvMin = 3;

    /// <summary>
    /// The timestamp is per instance, while the cache list is shared in NetDataManager. Starting at
    /// MinValue makes the first cache check on a new instance always fail, so that request is sent.
    /// </summary>
    DateTime DTLastRecvTime;


    public Network_Load_User_Hero_Info()
    {
        packet_code = PacketCode.COMM_PROTOCOL_LOAD_USER_HERO_INFO;
        DTLastRecvTime = DateTime.MinValue;
    }
    public void Send(long target_user_seq, int target_db_index, long target_hero_seq)
    {
        var cacheHeroInfo = NetDataManager.FindCacheHeroInfo(target_hero_seq);
        //캐싱된 영웅 정보가 존재하는경우
        if (cacheHeroInfo != null)
        {
            //캐싱된 영웅정보가 수신한 시간을 가져왔을때 3분이 지났을경우 다시 수신하지만 그럼 지워버리지는 않는다
            if ((AccountInfo.ServerTime.Subtract(DTLastRecvTime).TotalMinutes < MaxCacheHeroRecvMin) &&
            //영웅정보가 5개 초과했을경우 딱 5개만 깔끔하게 나와야 하므로, 하나를 없애고 수신한 정보에서 만든다.
            NetDataManager.ListCacheHeroItem.Count <= MaxCacheHeroItemCount
            )
            {
                // On a cache hit, the callback gets SUCCESS without any new data, so the caller
                // must read the cache itself.
                if (netCallback != null)
                    netCallback(ErrorCode.SUCCESS);

                // This path neither fills the packet nor calls ClearData.
                return;
            }
        }

        packet.Add(packet_string.target_user_seq, target_user_seq);
        packet.Add(packet_string.target_user_db_index, target_db_index);
        packet.Add(packet_string.target_hero, target_hero_seq);
        NetWorkObject.instance.Send(this);
    }
    public override void Recv(string Packet)
    {
        JSONObject Root = JSONObject.Create(Packet);

        int error = 0;
        Root.GetField(ref error, packet_string.result);
        if (error != (int)ErrorCode.SUCCESS)
        {
            ErrorResult((ErrorCode)error, Packet);
            return;
        }

        JSONObject heroArr = Root.GetField(packet_string.hero);
        JSONObject itemArr = Root.GetField(packet_string.item);

        HeroInfo recvHero = RecvNetData.ReadHeroData(heroArr);
        // Replaces DicItems with a fresh dictionary holding only this reply's items, keyed by uid.
        recvHero.DicItems = new Dictionary<long, EquipmentInfo>();

        if (itemArr != null)
        {
            for (int i = 0; i < itemArr.Count; i++)
            {
                EquipmentInfo recvItem = RecvNetData.ReadItemData(itemArr[i]);
                recvHero.DicItems.Add(recvItem.uid, recvItem);
            }
        }

        //5개 이상 초과했을경우 
        //수신한 시간을 총괄 적용해서 초기화한것이 아니다. 계속해서 수신한 시간을 초기화한다,

        if (NetDataManager.ListCacheHeroItem == null)
        {
            NetDataManager.ListCacheHeroItem = new List<HeroInfo>();
            //처음 값은 값을 계속 설정해준다.
            DTLastRecvTime = AccountInfo.ServerTime;
        }

        bool isRenew = false;
        int findIndex = -1;
        // A linear search by uid finds any existing copy of this hero.
        for (int i = 0; i < NetDataManager.ListCacheHeroItem.Count; i++)
        {
            if (NetDataManager.ListCacheHeroItem[i].uid == recvHero.uid)
            {
                findIndex = i;
                break;
            }
        }
        if (findIndex >= 0)
        {
            isRenew = true;
            NetDataManager.ListCacheHeroItem.RemoveAt(findIndex);
        }


        if (isRenew == false)
        {
            // Evicts index 0 when the timestamp is three or more minutes old and the list is
            // non-empty, or when the list already holds five. For example, with five entries a new
            // uid removes the first and appends, keeping five.
            if (((AccountInfo.ServerTime.Subtract(DTLastRecvTime).TotalMinutes >= MaxCacheHeroRecvMin) && NetDataManager.ListCacheHeroItem.Count > 0) || NetDataManager.ListCacheHeroItem.Count >= MaxCacheHeroItemCount)
            {
                NetDataManager.ListCacheHeroItem.RemoveAt(0);
                isRenew = true;
            }
        }

        // Appending to a list that is neither expired nor full leaves the timestamp unchanged.
        if (isRenew == true)
        {
             DTLastRecvTime = AccountInfo.ServerTime;
        }

        // Replaced entries move to the end, so index 0 always holds the least recently received
        // hero.
        NetDataManager.ListCacheHeroItem.Add(recvHero);

        if(netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        ClearData();
    }
}
