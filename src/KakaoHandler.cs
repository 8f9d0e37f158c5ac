using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's side of the Kakao sign-in: the signed-in user's id, 0 while nobody is signed in.
/// </summary>
public class KakaoHandler : Singleton<KakaoHandler>
{
	public class UserInfo
	{
		public long id;
	}

	public UserInfo userInfo = new UserInfo();

	public override void Init()
	{
		userInfo.id = Kakao.KakaoSdk.IsSignedIn ? Kakao.KakaoSdk.UserId : 0;
	}

	List<long> ListInvitedChats = new List<long>();

	public int InvitedChatCount { get { return ListInvitedChats.Count; } }

	public bool IsCanInviteChat(long id)
	{
		return !ListInvitedChats.Contains(id);
	}

	public void AddInvitedChat(long id)
	{
		if (!ListInvitedChats.Contains(id))
			ListInvitedChats.Add(id);
	}

	/// <summary>Messages need a signed-in user; with bShowMessage the player is told otherwise.</summary>
	public bool IsEnableSendMessage(bool bShowMessage)
	{
		if (Kakao.KakaoSdk.IsSignedIn)
			return true;
		if (bShowMessage)
			ShowErrorMessage(Localization.Get("Kakao_NotSignedIn"), null);
		return false;
	}

	/// <summary>Posts the image message of that template into the chat room; callback(ok, error text).</summary>
	public void SendImageMessage(string templateId, KakaoChatInfo info, System.Action<bool, string> callback)
	{
		Kakao.KakaoSdk.SendImageMessage(templateId, info.id, callback);
	}

	public static void ShowErrorMessage(string msg, ResultDelegate cb)
	{
		Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, cb, null, msg);
	}
}
