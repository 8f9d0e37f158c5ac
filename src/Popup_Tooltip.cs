using UnityEngine;

/// <summary>
/// A short note with a title; with iSeconds above 0 it hides itself after that time.
/// </summary>
public class Popup_Tooltip : Singleton_AssetUI<Popup_Tooltip>
{
	public UILabel LbTitle;
	public UILabel LbMessage;
	float fHideTime;

	public void ShowTooltip(string title, string msg, int iStyle = 0, int iSeconds = 0)
	{
		LbTitle.text = title;
		LbMessage.text = msg;
		fHideTime = iSeconds > 0 ? Time.time + iSeconds : float.MaxValue;
		gameObject.SetActive(true);
	}

	void Update()
	{
		if (Time.time >= fHideTime)
			gameObject.SetActive(false);
	}
}
