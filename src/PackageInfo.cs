/*
 * Holds growth package purchase state and connect package reward details; Clear empties only the
 * already-received map.
 */
using System;
using System.Collections.Generic;

public class PackageInfo
{
    public bool isGrowthPackageBuy;
    public Dictionary<int, int> DicGrowthPackageInfo = new Dictionary<int, int>();
    public Dictionary<int, bool> DicGrowthAlreadyGet = new Dictionary<int, bool>();
    public DateTime validLimit;
    public DateTime recentRewardTime;
    public int rewardMsgIndex;
    public int rewardItemCount;
    public bool isConnectPackageShowPopup;
    public int remainDays;
    public readonly string connectPackageImgPath = "Atlas01/CommonAtlas/accesspackage_item";

    public PackageInfo()
    {
    }

    /// <summary>
    /// Reads the item count through the message's item index; msgIndex is not kept in
    /// rewardMsgIndex.
    /// </summary>
    public void SetConnectPackageInfo(int msgIndex)
    {
        ResMessagePack resMessage = Singleton<ResourceManager>.instance.GetResMessage(msgIndex);
        this.rewardItemCount = Singleton<ResourceManager>.instance.GetResItem(resMessage.iItemIndex).iCount;
    }

    public void Clear()
    {
        this.DicGrowthAlreadyGet.Clear();
    }
}
