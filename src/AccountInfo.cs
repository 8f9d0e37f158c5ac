using System;
using System.Collections.Generic;

/// <summary>
/// The logged-in account's data as the server last sent it.
/// </summary>
public class AccountInfo : Singleton<AccountInfo>
{
	static TimeSpan tsServerTimeGap;
	/// <summary>The server's clock: setting it keeps the gap to the local clock.</summary>
	public static DateTime ServerTime
	{
		get { return DateTime.Now + tsServerTimeGap; }
		set { tsServerTimeGap = value - DateTime.Now; }
	}

	public AccountData account = new AccountData();
	public GuildInfo guild = new GuildInfo();
	public StageInfo stage = new StageInfo();
	public Dictionary<long, HeroInfo> Heroes = new Dictionary<long, HeroInfo>();
	public PartyManager PartyManager = new PartyManager();
	public EnemyPartyInfo EnemyParty = new EnemyPartyInfo();
	public KabbalahInfo Kabbalah = new KabbalahInfo();
	public BattleGainInfo BattleGain = new BattleGainInfo();
	public ArenaInfo Arena = new ArenaInfo();
	public bool IsShowArenaCup;
	public int iNewMessageCount;
	/// <summary>Messages of rewards received, shown one after another by ShowPopupRewardable.</summary>
	public Queue<string> queueRewardable = new Queue<string>();

	/// <summary>Guild details are loaded by the guild screens; a changed guild drops the ones kept.</summary>
	public void RefreshGuildData(bool bGuildChanged, NetworkDelegate cb)
	{
		if (bGuildChanged)
			guild = new GuildInfo { uid = guild.uid, name = guild.name };
		cb(ErrorCode.SUCCESS);
	}

	/// <summary>The friend list is loaded by the friend screens.</summary>
	public void RefreshFriendsData(bool bForce, NetworkDelegate cb)
	{
		cb(ErrorCode.SUCCESS);
	}

	public void ShowPopupRewardable()
	{
		if (queueRewardable.Count == 0)
			return;
		Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, bResult => ShowPopupRewardable(), Localization.Get("Rewardable_Title"), queueRewardable.Dequeue());
	}

	public AccountEnchantInfo AccountEnchant = new AccountEnchantInfo();
	public PictorialInfo Pictorial = new PictorialInfo();
	public GlobalBuffInfo GlobalBuff = new GlobalBuffInfo();
	public HeroCombineInfoEx HeroCombineEx = new HeroCombineInfoEx();
	public Dictionary<long, EquipmentInfo> Items = new Dictionary<long, EquipmentInfo>();
	/// <summary>The end of the research that finishes first (MaxValue: none running).</summary>
	public DateTime DTRecentlyResearchTime = DateTime.MaxValue;
	/// <summary>The same soonest end, kept for the push notification.</summary>
	public DateTime dtSoonEndResearchTime = DateTime.MaxValue;

	/// <summary>The heroes the tutorial lends while it runs, else the account's own.</summary>
	public Dictionary<long, HeroInfo> GetHeroDatasCheckTutorial()
	{
		return TutorialManager.isTutorial ? Singleton<TutorialManager>.instance.TutorialHeros : Heroes;
	}

	/// <summary>The account's data has come from the server (a level is set).</summary>
	public static bool IsValidate { get { return IsInstantiate() && s_Instance.account.Level > 0; } }
	public static bool IsInstantiate() { return s_Instance != null; }

	/// <summary>Mailbox capacities: messages, hearts, keys.</summary>
	public int[] iMailMaxCount = new int[3];
	public AttendanceInfo attendance = new AttendanceInfo();
	public Dictionary<int, OnlineRewardInfo> DicOnlineReward = new Dictionary<int, OnlineRewardInfo>();
	public MissionInfo Mission = new MissionInfo();
	/// <summary>Minutes for one key, and for one battle stone, to come back.</summary>
	public int KeyChargeTime;
	public int BattleStoneChargeTime;

	/// <summary>Mission progress in a reply: each mission it completes adds a message for ShowPopupRewardable.</summary>
	public void AddRewardables(JSONObject json)
	{
		JSONObject missions = json.GetField(packet_string.mission_result);
		if (missions != null)
			listMissionResult.Add(missions);
		Mission.AddRewardables(json);
		List<int> list = Mission.GetRewardableNotifyBuffer();
		foreach (int iMission in list)
			queueRewardable.Enqueue(string.Format(Localization.Get("Mission_Rewardable"), Localization.Get(Singleton<ResourceManager>.instance.GetMission(iMission).name)));
		list.Clear();
	}

	/// <summary>The message of an item received; bQueue leaves it for ShowPopupRewardable, else it opens now.</summary>
	public static void ShowPopup_GetItem(ItemInfo item, HeroInfo hero = null, eGetItemLoc loc = eGetItemLoc.None, bool bQueue = false)
	{
		string msg = string.Format(Localization.Get("GetItem_Message"), Localization.Get(item.resItem.name), item.iSub_Value);
		if (bQueue)
			instance.queueRewardable.Enqueue(msg);
		else
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, Localization.Get("GetItem_Title"), msg);
	}

	public PersonalRaidInfo PersonalRaid = new PersonalRaidInfo();
	/// <summary>The mission progress blocks of replies, for the mission screens.</summary>
	public List<JSONObject> listMissionResult = new List<JSONObject>();

	/// <summary>The friends by user seq.</summary>
	public Dictionary<long, FriendInfo_Simple> DicFriends = new Dictionary<long, FriendInfo_Simple>();

	/// <summary>Whether the account holds price of that currency; unless bQuiet, a shortage is told in a message box.</summary>
	public bool CheckEnoughPrice(eConsumeType type, int price, bool bQuiet)
	{
		int iHave = type == eConsumeType.Gold ? account.Gold : type == eConsumeType.Crystal ? account.Crystal : 0;
		if (iHave >= price)
			return true;
		if (!bQuiet)
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(type == eConsumeType.Gold ? ErrorCode.ERROR_GameGold_shortage : ErrorCode.ERROR_Not_Enough_Crystal));
		return false;
	}

	public ArenaCupInfo ArenaCup = new ArenaCupInfo();
}
