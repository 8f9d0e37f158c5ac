using UnityEngine;

/// <summary>
/// The Kakao group chat page: the open page is current; it shows how many rooms were invited.
/// </summary>
public class UIKakaoFriend_Chat : MonoBehaviour
{
	public static UIKakaoFriend_Chat current;

	public UILabel LbInviteCount;

	void OnEnable()
	{
		current = this;
		RefreshInviteCount();
	}

	void OnDisable()
	{
		if (current == this)
			current = null;
	}

	public void RefreshInviteCount()
	{
		LbInviteCount.text = Singleton<KakaoHandler>.instance.InvitedChatCount.ToString();
	}
}
