/*
 * Shows another player's profile popup (level and nickname, hero, arena league mark, raid rank)
 * and lets the viewer visit that player or send a friend request. One shared instance is found in
 * the scene or built from a prefab on first access. OpenPopup must run before either click
 * handler, because it stores the user id and db index those handlers send.
 */
using UnityEngine;

public class Popup_VisitUser_Kakao : SingletonUiInterface 
{	
	protected static Popup_VisitUser_Kakao s_Instance = null;
	
	public static bool IsInstantiate()
	{
		return (s_Instance != null);	
	}
	
	/// <summary>
	/// Looks for an instance already in the scene first. Only when there is none is the prefab
	/// named after this type loaded from the UIFriend bundle, instantiated and initialised with
	/// Init.
	/// </summary>
	public static Popup_VisitUser_Kakao instance
	{
		get
		{	
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Popup_VisitUser_Kakao)) as Popup_VisitUser_Kakao;
			}
			
			if (s_Instance == null)
			{
				var go = ResourceManager.LoadData<GameObject>(AssetBundleNames.UIFriend, typeof(Popup_VisitUser_Kakao).Name, ResourceManager.StringKeys.ext);
				go =  GameObject.Instantiate(go) as GameObject;
				
				s_Instance = go.GetComponent(typeof(Popup_VisitUser_Kakao)) as Popup_VisitUser_Kakao;				
				s_Instance.Init();
			}
			
			return s_Instance;
		}
	}		
	
	/// <summary>
	/// Clears the static reference so the next access builds or finds a live popup instead of
	/// returning a destroyed one.
	/// </summary>
	public void OnDestroy()
	{
		s_Instance = null;
	}	

	#region Shared member
	protected virtual void Awake()
	{	
		// The first copy to wake registers itself. A later, different copy destroys only its own
		// component, leaving its GameObject in place.
		if( s_Instance == null )
		{	
			s_Instance = this.cachedGameObject.GetComponent<Popup_VisitUser_Kakao>();
		}
		else if( s_Instance != this )
		{	
			Destroy( this );
		}
	}

	#endregion		
	public override void Init()
	{
		base.Init();
	}
	
	#region member variable
	long uid;
	int db_index;
	
	public UIHeroInfo uiHeroInfo = null;
	
	public UILabel LbAccoutInfo = null;
	public UISprite SpArenaGrade = null;
	
	public UISprite SpRaidIcon = null;
	public UILabel LbRaidRank = null;
	
	public UIButton BtRequestFriends;	
	#endregion
	

	
	public void OpenPopup( long InUid, int InDb_index, string InNickName, int InAccountLevel, int InHeroIndex, int InHeroGrade, int InHeroLevel, int InHeroUpgrade, byte InArenaRank, byte InRaidRank, int InGuildMark = 0, int InGuildBg = 0, int InGuildLine = 0, ResultDelegate resultDele = null )
	{
		// Both click handlers act on these values, so they always target the user shown most
		// recently.
		uid = InUid;
		db_index = InDb_index;
		
		LbAccoutInfo.text = Utility.Game.GetLvNameFormat( InAccountLevel, InNickName );
		
		uiHeroInfo.SetData( InHeroIndex, InHeroUpgrade, InHeroLevel, 0, InHeroGrade, false, false, true  );
		
		SpArenaGrade.spriteName = Utility.Game.GetArenaLeagueMarkSprite( (ResArenaLeague.eLeague)InArenaRank );
		
		// 레이드 순위.
		if( InRaidRank <= 0 )
		{
			SpRaidIcon.cachedGameObject.SetActive(false);
		}
		else
		{
			SpRaidIcon.cachedGameObject.SetActive(true);
			SpRaidIcon.spriteName = Utility.Game.GetRaidRankOfSprite(InRaidRank);
			LbRaidRank.text = InRaidRank.ToString();
		}
		
		
		
		BtRequestFriends.isEnabled = !Singleton<AccountInfo>.instance.DicFriends.ContainsKey( InUid );
		
		OpenWindow(resultDele);
	}
	
	
	public void OnClick_VisitUser()
	{
		CloseWindow(true, false, false);
		
		MainLobbyController.mc.DoVisitUser( uid, db_index );
	}
	
	public void OnClick_RequestFriend()
	{
		// These checks run again here because the friend list may have changed after OpenPopup. An
		// existing friend, or a list already at ResFriendInfo.MaxFriendMember, gets a message box
		// and no packet is sent.
		if( Singleton<AccountInfo>.instance.DicFriends.ContainsKey(uid) )
		{
            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_Already_Exist_My_Friend_List), null, null, false);
			return;
		}
		
		if( Singleton<AccountInfo>.instance.DicFriends.Count >= ResFriendInfo.MaxFriendMember )
		{
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup( MessageBoxType.MBT_Confirm, null, null, Localization.Get( LocKeys.FriendRequestPopup ), null, null, false );
			return;
		}
		
		NetWork_Friend_Req packet = (NetWork_Friend_Req)Singleton<NetWorkObject>.instance.GetPacket( PacketCode.COMM_PROTOCOL_REQUEST_FRIEND, NetRequestFriend );
		packet.Send( uid, db_index );
	}
	
	void NetRequestFriend( ErrorCode Code )
	{
		// Any error leaves the popup open; only success closes it.
		if( Code != ErrorCode.SUCCESS )
			return;
		
		
		CloseWindow(true, false, false);
	}
	

}
