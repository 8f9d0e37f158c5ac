using UnityEngine;

/// <summary>
/// The message popup: title, message and either one confirm button or yes/no. The callback gets true for
/// confirm or yes, false for no or the back key.
/// </summary>
public class PopupMessagebox : Singleton_AssetUI<PopupMessagebox>
{
	public UILabel LbTitle;
	public UILabel LbMessage;
	public UIButton BtConfirm;
	public UIButton BtYes;
	public UIButton BtNo;

	ResultDelegate resultDelegate;
	bool bKeep;

	void Awake()
	{
		BtConfirm.onClick.Add(new EventDelegate(() => Close(true)));
		BtYes.onClick.Add(new EventDelegate(() => Close(true)));
		BtNo.onClick.Add(new EventDelegate(() => Close(false)));
	}

	/// <summary>strYes/strNo replace the button texts; bDontDestroy keeps the popup hidden after closing instead of destroying it.</summary>
	public void OpenPopup(MessageBoxType type, ResultDelegate cb, string title, string msg, string strYes = null, string strNo = null, bool bDontDestroy = false)
	{
		resultDelegate = cb;
		bKeep = bDontDestroy;
		LbTitle.text = title ?? string.Empty;
		LbMessage.text = msg ?? string.Empty;
		BtConfirm.gameObject.SetActive(type == MessageBoxType.MBT_Confirm);
		BtYes.gameObject.SetActive(type == MessageBoxType.MBT_Both);
		BtNo.gameObject.SetActive(type != MessageBoxType.MBT_Confirm);
		SetButtonText(type == MessageBoxType.MBT_Confirm ? BtConfirm : BtYes, strYes);
		SetButtonText(BtNo, strNo);
		gameObject.SetActive(true);
		Singleton_PrefabUI_Count.Add(this, () => Close(false));
	}

	static void SetButtonText(UIButton bt, string text)
	{
		UILabel label = bt.GetComponentInChildren<UILabel>(true);
		if (label != null && text != null)
			label.text = text;
	}

	void Close(bool bResult)
	{
		ResultDelegate cb = resultDelegate;
		resultDelegate = null;
		Singleton_PrefabUI_Count.Remove(this);
		if (bKeep)
			gameObject.SetActive(false);
		else
			DestroyImmediate(gameObject);
		if (cb != null)
			cb(bResult);
	}
}
