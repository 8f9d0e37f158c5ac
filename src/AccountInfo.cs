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

	// dungeons (issue 7)
	public PersonalRaidInfo PersonalRaid = new PersonalRaidInfo();
	/// <summary>The mission progress blocks of replies, for the mission screens.</summary>
	public List<JSONObject> listMissionResult = new List<JSONObject>();

	public void AddRewardables(JSONObject json)
	{
		JSONObject missions = json.GetField(packet_string.mission_result);
		if (missions != null)
			listMissionResult.Add(missions);
	}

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
}
