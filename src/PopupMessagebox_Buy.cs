using UnityEngine;

/// <summary>
/// The purchase confirm: title, description and the price in its currency, with yes/no. The callback gets
/// true for yes.
/// </summary>
public class PopupMessagebox_Buy : Singleton_AssetUI<PopupMessagebox_Buy>
{
	public UILabel LbTitle;
	public UILabel LbDesc;
	public UILabel LbPrice;
	public UISprite SpPriceIcon;
	public UIButton BtYes;
	public UIButton BtNo;

	ResultDelegate resultDelegate;

	void Awake()
	{
		BtYes.onClick.Add(new EventDelegate(() => Close(true)));
		BtNo.onClick.Add(new EventDelegate(() => Close(false)));
	}

	public void OpenPopup(eConsumeType type, int price, ResultDelegate cb, string title, string desc)
	{
		resultDelegate = cb;
		LbTitle.text = title ?? string.Empty;
		LbDesc.text = desc ?? string.Empty;
		LbPrice.text = price.ToString();
		SpPriceIcon.spriteName = "icon_" + type.ToString().ToLower();
		gameObject.SetActive(true);
	}

	void Close(bool bResult)
	{
		ResultDelegate cb = resultDelegate;
		resultDelegate = null;
		gameObject.SetActive(false);
		if (cb != null)
			cb(bResult);
	}
}
