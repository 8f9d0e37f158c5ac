/*
 * Shows another user's profile, with level and nickname, a hero, an optional arena league mark and
 * an optional raid rank. From the popup, the viewer can visit that user or request friendship. The
 * static instance property finds an existing popup or instantiates one from the friend asset
 * bundle, and Awake removes duplicate components. OpenPopup stores the user id and database index,
 * which the two click handlers read later. A friend request checks the local friend dictionary and
 * the friend cap before sending a packet, and the packet's reply callback closes the window on
 * success.
 */
using UnityEngine;

public class Popup_VisitUser : SingletonUiInterface
{
	protected static Popup_VisitUser s_Instance = null;

	/// <summary>
	/// Set only by OpenPopup; a click before any open uses the default values.
	/// </summary>
	private long uid;
	private int db_index;

	public UIHeroInfo uiHeroInfo;
	public UILabel LbAccoutInfo;
	public UISprite SpArenaGrade;
	public UISprite SpRaidIcon;
	public UILabel LbRaidRank;
	public UIButton BtRequestFriends;


	public static bool IsInstantiate()
	{
		return s_Instance != null;
	}
	public static Popup_VisitUser instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType(typeof(Popup_VisitUser)) as Popup_VisitUser;
			}
			if(s_Instance == null)
			{
				GameObject pop = GameObject.Instantiate(ResourceManager.LoadData<GameObject>(AssetBundleNames.UIFriend, typeof(Popup_VisitUser).Name, ResourceManager.StringKeys.ext, false)) as GameObject;
				s_Instance = pop.GetComponent(typeof(Popup_VisitUser)) as Popup_VisitUser;

				s_Instance.Init();
			}

			return s_Instance;
		}
	}

	public new void OnDestroy()
	{
		s_Instance = null;
	}

	virtual protected void Awake()
	{
		if(s_Instance == null)
		{
			s_Instance = this.cachedGameObject.GetComponent<Popup_VisitUser>();
		}
		else if(s_Instance != this)
		{
			GameObject.Destroy(this);
		}
	}

	public override void Init ()
	{
		base.Init();
	}

	public void OpenPopup(long InUid, int InDb_index, string InNickName, int InAccountLevel,  int InHeroIndex, int InHeroGrade, int InHeroLevel, int InHeroUpgrade, int InHeroDeathKnightLevel, int InArenaRank = -1, int InRaidRank = -1, int InGuildMark = 0, int InGuildBg = 0, int InGuildLine = 0, ResultDelegate resultDele = null)
	{
		uid = InUid;
		db_index = InDb_index;

		LbAccoutInfo.text = Utility.Game.GetLvNameFormat(InAccountLevel, InNickName);
		uiHeroInfo.SetData(InHeroIndex, InHeroUpgrade, InHeroLevel, InHeroDeathKnightLevel, InHeroGrade, false, false, true);

		// A negative arena rank hides the mark; zero or above is cast to a league enum to pick the
		// sprite.
		if(InArenaRank < 0)
			SpArenaGrade.cachedGameObject.SetActive(false);
		else
		{
			SpArenaGrade.cachedGameObject.SetActive(true);
			SpArenaGrade.spriteName = Utility.Game.GetArenaLeagueMarkSprite((ResArenaLeague.eLeague)InArenaRank);
		}

		// Raid ranks of zero or below hide the icon; the label text is only updated when it shows.
		if(InRaidRank <= 0)
			SpRaidIcon.cachedGameObject.SetActive(false);
		else
		{
			SpRaidIcon.cachedGameObject.SetActive(true);
			SpRaidIcon.spriteName = Utility.Game.GetRaidRankOfSprite(InRaidRank);
			LbRaidRank.text = InRaidRank.ToString();
		}

		// The request button is disabled when this user is already a friend.
		BtRequestFriends.isEnabled = !Singleton<AccountInfo>.instance.DicFriends.ContainsKey(InUid);
		OpenWindow(resultDele);
	}

	public void OnClick_VisitUser()
	{
		// The window is closed first, then the lobby visits the stored user.
		CloseWindow(true, false, false);
		MainLobbyController.mc.DoVisitUser(uid, db_index);
	}

	public void OnClick_RequestFriend()
	{
		// This check runs again at click time against the current friend dictionary.
		if (Singleton<AccountInfo>.instance.DicFriends.ContainsKey(uid))
		{
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_Already_Exist_My_Friend_List));
			return;
		}

		// Once the count reaches MaxFriendMember, a message is shown and nothing is sent.
		if (Singleton<AccountInfo>.instance.DicFriends.Count >= ResFriendInfo.MaxFriendMember)
		{
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Localization.Get(LocKeys.FriendRequestPopup));
			return;
		}

		// NetRequestFriend receives the reply code.
		NetWork_Friend_Req iPacket = Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_REQUEST_FRIEND, NetRequestFriend) as NetWork_Friend_Req;
		iPacket.Send(uid, db_index);
	}

	void NetRequestFriend(ErrorCode Code)
	{
		// Only SUCCESS closes the window; any other code leaves it open.
		if (Code == ErrorCode.SUCCESS)
			CloseWindow(true, false, false);
	}
}
