using UnityEngine;

/// <summary>
/// A short tooltip with title and message that hides itself after a while.
/// </summary>
public class Popup_Tooltip : Singleton_AssetUI<Popup_Tooltip>
{
	public const float ShowTime = 2f;

	public UILabel LbTitle;
	public UILabel LbMessage;

	float fHideTime;

	public void ShowTooltip(string title, string msg, int iWidth = 0, int iHeight = 0)
	{
		LbTitle.text = title ?? string.Empty;
		LbMessage.text = msg ?? string.Empty;
		if (iWidth > 0)
			LbMessage.width = iWidth;
		if (iHeight > 0)
			LbMessage.height = iHeight;
		fHideTime = Time.realtimeSinceStartup + ShowTime;
		gameObject.SetActive(true);
	}

	void Update()
	{
		if (Time.realtimeSinceStartup >= fHideTime)
			gameObject.SetActive(false);
	}
}
