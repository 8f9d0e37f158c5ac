/*
 * Drives one row of a chat-room invite list: it shows the room title and member count, and either
 * an invite button or an invite-complete button. An invite runs through a chain of callbacks.
 * OnClickInvite asks for confirmation, callback_MessageBox sends an image message to the room,
 * callback_SendMessage reports the invite to the server, and NetworkCallback_InviteMessage records
 * the room and redraws the row.
 */
using UnityEngine;

public class UIKakaoChatItem : MonoBehaviour 
{
	public static readonly string 	prefab_UIKakaoChatItem = "UIKakaoChatItem";
	[HideInInspector]public GameObject cachedGameObject;
	
	void Awake()
	{
		cachedGameObject = gameObject;
	}
	
	public UILabel LbMemberCount;
	public UILabel LbName;

	public KakaoChatInfo	cInfo;
	public UIButton BtUserInvite;	// 초대.
	public UIButton BtUserAlreadyInvite;	// 초대완료.

	int 	ListIndex;
	long	lInviteChatId;
	void SetKakaoChatInfo( KakaoChatInfo InInfo )
	{
		cInfo = InInfo;
		
		UpdateData();
	}
	
	public void UpdateData()
	{
		// A null info hides the row. Any bound info reactivates the row before it is filled.
		if( cInfo == null )
		{
			gameObject.SetActive(false);
			return;
		}
		
		if( gameObject.activeSelf == false )
			gameObject.SetActive(true);
		
		LbName.text = cInfo.title;
		
		LbMemberCount.text = cInfo.memberCount.ToString();

		// The invite-complete label text is only written when the room can no longer be invited
		// to.
		UILabel label = BtUserAlreadyInvite.GetComponentInChildren<UILabel>();
		bool bEnableInvite = true;
		// 초대할수 있는지 검사.
		if( !Singleton<KakaoHandler>.instance.IsCanInviteChat( cInfo.id ) )
		{
			if( label != null )
				label.text = Localization.Get(LocKeys.InviteComplete);

			bEnableInvite = false;
		}

		SetButtonState( bEnableInvite );
	}

	public void SetData( int index, KakaoChatInfo InInfo )
	{
		ListIndex = index;
		
		SetKakaoChatInfo( InInfo );
	}

	void callback_SendMessage( bool bResult, string str )
	{
		if( !bResult ) {
			// A failed send shows the error and returns, so no invite packet is sent.
			KakaoHandler.ShowErrorMessage( str, callback_SendError );
			return;
		}

		// The room sent is kept for the response handler, so a row rebound while the request is
		// pending still records the room that was invited.
		lInviteChatId = cInfo.id;
		NetWork_Kakao_Group_Invite packet = (NetWork_Kakao_Group_Invite)Singleton < NetWorkObject >.instance.GetPacket( PacketCode.COMM_PROTOCOL_KAKAO_GROUP_INVITE, NetworkCallback_InviteMessage );

		packet.Send( cInfo.id );
	}

	void NetworkCallback_InviteMessage( ErrorCode Code )
	{
		// On failure the room is not recorded and the row keeps its invite button.
		if( Code != ErrorCode.SUCCESS )
			return;
		
		// 초대한 채팅방 저장.
		Singleton<KakaoHandler>.instance.AddInvitedChat( lInviteChatId );

		UpdateData();

		if( UIKakaoFriend_Chat.current != null )
		{
			UIKakaoFriend_Chat.current.RefreshInviteCount();
		}
	}

	void callback_SendError(bool b)
	{
		
	}


	public void OnClickInvite()
	{
		// Nothing opens when KakaoHandler reports that messages cannot be sent right now.
		if( !Singleton<KakaoHandler>.instance.IsEnableSendMessage( false ) )
			return;
		
		string strMsg = string.Format( Localization.Get(LocKeys.InviteChatMessage), cInfo.title );

		Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup( MessageBoxType.MBT_Both, callback_MessageBox, null, strMsg, null, null, false );
	}

	void callback_MessageBox( bool bResult )
	{
		if( !bResult )
			return;

		Singleton<KakaoHandler>.instance.SendImageMessage( Singleton<VersionChecker>.instance.kakaoChatMsgID, cInfo, callback_SendMessage );
	}

	/// <summary>
	/// Exactly one of the two buttons is visible: available shows the invite button, otherwise the
	/// invite-complete button is shown.
	/// </summary>
	public void SetButtonState( bool available )
	{
		BtUserInvite.cachedGameObject.SetActive( available );
		BtUserAlreadyInvite.cachedGameObject.SetActive( !available );
	}

	public static UnityEngine.Object GetPrefab_UIKakaoChatItem()
	{
		return ResourceManager.LoadData<UnityEngine.Object>( AssetBundleNames.UIKakaoFriend, prefab_UIKakaoChatItem, ResourceManager.StringKeys.ext );
	}
}
