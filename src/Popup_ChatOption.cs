using UnityEngine;

/// <summary>
/// The chat options: whether shouts are shown (ChatManager.CheckOnNotice). The callback runs when it closes.
/// </summary>
public class Popup_ChatOption : Singleton_AssetUI<Popup_ChatOption>
{
	public UIToggle ToggleShout;
	public UIButton BtClose;

	ResultDelegate resultDelegate;

	void Awake()
	{
		ToggleShout.onChange.Add(new EventDelegate(() => PlayerPrefs.SetInt("ChatOption_" + ChatManager.eChatType.CHAT_SHOUT, ToggleShout.value ? 1 : 0)));
		BtClose.onClick.Add(new EventDelegate(Close));
	}

	public void OpenPopup(ResultDelegate onClose)
	{
		resultDelegate = onClose;
		ToggleShout.value = ChatManager.CheckOnNotice(ChatManager.eChatType.CHAT_SHOUT);
		gameObject.SetActive(true);
	}

	void Close()
	{
		ResultDelegate cb = resultDelegate;
		resultDelegate = null;
		gameObject.SetActive(false);
		if (cb != null)
			cb(true);
	}
}
