using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The instant-complete popup of a map (finishing a cleared stage with clear tickets): the repeat count, from one
/// up to the clear tickets held, and after a confirm what the runs gave.
/// </summary>
public class Popup_InstantComplete : Singleton_AssetUI<Popup_InstantComplete>
{
	public UILabel LbMapName;
	public UILabel LbCount;
	public UIButton BtPlus;
	public UIButton BtMinus;
	public UIButton BtComplete;
	public UIButton BtClose;
	public UILabel LbGold;
	public UILabel LbKey;
	public UILabel LbCrystal;
	public UILabel[] LbGetItems;
	public eBattleMode_Server eMode;
	public int iMapIndex;
	public int iCount;

	void Awake()
	{
		BtPlus.onClick.Add(new EventDelegate(() => SetCount(iCount + 1)));
		BtMinus.onClick.Add(new EventDelegate(() => SetCount(iCount - 1)));
		BtComplete.onClick.Add(new EventDelegate(OnClick_Complete));
		BtClose.onClick.Add(new EventDelegate(() => gameObject.SetActive(false)));
	}

	public void OpenPopup(eBattleMode_Server mode, int mapIndex)
	{
		eMode = mode;
		iMapIndex = mapIndex;
		ResMap rm = Singleton<ResourceManager>.instance.GetResMap(mapIndex);
		LbMapName.text = rm != null ? rm.Name : string.Empty;
		SetCount(1);
		ShowResult(new AutoBattleResultData());
		gameObject.SetActive(true);
	}

	/// <summary>The count kept between one and the clear tickets held; with no ticket it stays one and cannot be confirmed.</summary>
	void SetCount(int count)
	{
		int iTickets = Singleton<AccountInfo>.instance.account.Clearticket;
		iCount = Mathf.Max(1, Mathf.Min(count, iTickets));
		LbCount.text = iCount.ToString();
		BtComplete.isEnabled = iCount <= iTickets;
	}

	void OnClick_Complete()
	{
		AutoBattleResultData result = new AutoBattleResultData();
		NetWork_Precede_InstantComplete packet = (NetWork_Precede_InstantComplete)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_PRECEDE_INSTANTCOMPLETE, code =>
		{
			if (code != ErrorCode.SUCCESS)
				return;
			ShowResult(result);
			SetCount(iCount);
		});
		packet.Send((int)eMode, iMapIndex, iCount, result);
	}

	/// <summary>Gold, keys and crystals got, and an item with its count in each item slot; items sent by mail are not listed.</summary>
	void ShowResult(AutoBattleResultData result)
	{
		LbGold.text = result.iGold.ToString();
		LbKey.text = result.iKey.ToString();
		LbCrystal.text = result.iCrystal.ToString();
		List<KeyValuePair<ItemInfo, int>> items = result.listGetItem.FindAll(kv => kv.Key != null);
		for (int i = 0; i < LbGetItems.Length; ++i)
		{
			LbGetItems[i].gameObject.SetActive(i < items.Count);
			if (i < items.Count)
				LbGetItems[i].text = string.Format(Localization.Get("GetItem_Message"), Localization.Get(items[i].Key.resItem.name), items[i].Key.iSub_Value);
		}
	}
}
