using UnityEngine;

/// <summary>
/// A short message in the middle of the screen that hides itself after its duration.
/// </summary>
public class Popup_TooltipCenter : Singleton_AssetUI<Popup_TooltipCenter>
{
	public UILabel LbMessage;

	float fHideTime;

	public void ShowTooltip(string msg, int iType, float fDuration)
	{
		LbMessage.text = msg;
		fHideTime = Time.time + fDuration;
		gameObject.SetActive(true);
	}

	void Update()
	{
		if (Time.time >= fHideTime)
			gameObject.SetActive(false);
	}
}
