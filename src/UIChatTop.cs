using UnityEngine;

/// <summary>
/// A banner at the top of the screen: enabling it starts the display, and Update hides it at WaitHideTime
/// (real time).
/// </summary>
public class UIChatTop : MonoBehaviour
{
	public static bool IsEnableChatTop = true;

	public UILabel LbMessage;

	protected bool DoHide;
	/// <summary>When the banner was last hidden (real time); 0 while one is showing.</summary>
	protected float HideTime;
	protected float WaitHideTime;

	public GameObject cachedGameObject { get { return gameObject; } }

	protected virtual void OnEnable()
	{
		DoHide = true;
		HideTime = 0f;
	}

	protected virtual void Update()
	{
		if (DoHide && Time.realtimeSinceStartup >= WaitHideTime)
			CloseUI();
	}

	public virtual void CloseUI()
	{
		DoHide = false;
		HideTime = Time.realtimeSinceStartup;
		cachedGameObject.SetActive(false);
	}

	public virtual void PushMessage(string msg, string color = "")
	{
		LbMessage.text = msg;
		cachedGameObject.SetActive(true);
	}
}
