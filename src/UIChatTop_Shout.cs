/*
 * Shows one shout message at a time in the chat-top banner. PushMessage drops any message already
 * on screen, sets the new text and a hide deadline three seconds ahead, then reactivates the
 * object. Closing the banner also empties the ChatManager shout queue.
 */
using UnityEngine;

public class UIChatTop_Shout : UIChatTop
{
	public const float ShoutWaitTime = 3f; 

    public static readonly string prefab_UIChatTopShout = "UIChatTopShout";

    public override void CloseUI()
    {
        base.CloseUI();
        ClearShoutData();
    }

    public override void PushMessage(string msg, string color = "")
    {
		if (!UIChatTop.IsEnableChatTop || string.IsNullOrEmpty(msg))
		{
			return;
		}
		
		if (cachedGameObject.activeSelf == true)
		{
			DoHide = false;
			HideTime = 0;
			cachedGameObject.SetActive(false);
		}
		
		LbMessage.text = msg;

		// Real time is not affected by Time.timeScale, so the deadline holds even while the game
		// is paused or slowed.
		WaitHideTime = Time.realtimeSinceStartup + ShoutWaitTime;
		cachedGameObject.SetActive(true);        
	}
	
	private void ClearShoutData()
    {
		if (Singleton< ChatManager >.instance.shoutQueue.Count > 0)
		{
			Singleton<ChatManager>.instance.shoutQueue.Clear();
		}
	}

    public static Object GetPrefab_UIChatTopShout()
    {
        return ResourceManager.LoadData<Object>(AssetBundleNames.UICommon, UIChatTop_Shout.prefab_UIChatTopShout, ResourceManager.StringKeys.ext, false);
    }
}
