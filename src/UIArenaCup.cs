/*
 * Shows the player's winners cup state and lets them pick an opponent in the current round. OpenUI
 * sends the main lobby request, and its callback NetLoadLobby fills the labels from ArenaCupDatas
 * and the account's cup info. It then clears old user rows and, only for a player in the Battle or
 * Failed state, requests the round info. NetRoundInfo builds one row per user under the grid. A
 * row tap comes back to OnClick_User, which sends the target request; NetSelectTarget then copies
 * that user's party into the enemy party and opens the cup's party screen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The winners cup screen (eUI.UI_ARENA_CUP): the player's cup state from the cup lobby, the users of the
/// round being played, and a tap on a target opens the cup's party screen against the target's party.
/// </summary>
public class UIArenaCup : MonoBehaviour, IManagerUI
{
	/// <summary>The cup battle's row in Resources/Map.json.</summary>
	const int ArenaCupMapIndex = 5001;

	public UILabel LbRound;
	public UILabel LbLeague;
	public UILabel LbGroup;
	public UILabel LbRank;
	public UILabel LbPoint;
	public UILabel LbBanHero1;
	public UILabel LbBanHero2;
	public UIGrid GridUser;

	List<UIArenaCupUserItem> listItem = new List<UIArenaCupUserItem>();
	ArenaCupUserInfo SelectedUser;

	public void OpenUI()
	{
		gameObject.SetActive(true);
		var net = (NetWork_WinnersCup_LoadMainLobby)Singleton<NetWorkObject>.instance.
			GetPacket(PacketCode.COMM_PROTOCOL_WINNERSCUP_MAINLOBBY, new NetworkDelegate(NetLoadLobby));
		net.Send();
	}

	public void CloseUI(bool bDontDestroy)
	{
		gameObject.SetActive(false);
	}

	void NetLoadLobby(ErrorCode Code)
	{
		if (Code != ErrorCode.NONE)
			return;

		ArenaCupDatas datas = Singleton<ArenaCupDatas>.instance;
		ArenaCupInfo info = Singleton<AccountInfo>.instance.ArenaCup;
		// The round key is built from the state's number, so state 2 reads ArenaCupRoundState_2.
		LbRound.text = Localization.Get(Utility.Game.AppendForamtString("ArenaCupRoundState_{0}", (int)datas.eCurRoundState));
		// The league name key is one past the rank number, so rank 0 reads LocArenaCupLeague_1;
		// the format gets the rank, that name and the grade.
		LbLeague.text = Utility.Game.AppendForamtString(Localization.Get(LocKeys.LocArenaCupLeague_0), (int)datas.eLeagueRank,
			Localization.Get(Utility.Game.AppendForamtString("LocArenaCupLeague_{0}", (int)datas.eLeagueRank + 1)), datas.iLeagueGrade);
		LbGroup.text = Utility.Game.AppendForamtString(Localization.Get(LocKeys.LocArenaCupGroupNum), datas.iGroupNum);
		// A Failed player sees the elimination text; otherwise the round-of-16 rank is shown, or
		// nothing while it is 0.
		if (datas.eUserState == ArenaCupDatas.EUserState.Failed)
			LbRank.text = Localization.Get(LocKeys.LocArenaCupRoundStatus_3);
		else
			LbRank.text = info.iRoundOf16Rank > 0 ? Utility.Game.AppendForamtString(Localization.Get(LocKeys.LocArenaCupRoundStatus_1), info.iRoundOf16Rank) : string.Empty;
		// The points shown are those of the last round played; a state outside the four rounds
		// gives 0.
		LbPoint.text = GetRoundPoint(info, info.eLastRound).ToString();
		int iBan1, iBan2;
		info.GetThisWeekBanPick(out iBan1, out iBan2);
		LbBanHero1.text = UIBattleMain_ArenaCup.BanHeroName(iBan1);
		LbBanHero2.text = UIBattleMain_ArenaCup.BanHeroName(iBan2);

		// Clearing comes before the state check so rows from an earlier opening don't stay when no
		// round info is requested, and NetRoundInfo, which only appends, never doubles them.
		ClearList();
		if (datas.eUserState != ArenaCupDatas.EUserState.Battle && datas.eUserState != ArenaCupDatas.EUserState.Failed)
			return;
		var net = (NetWork_WinnersCup_Round_Info)Singleton<NetWorkObject>.instance.
			GetPacket(PacketCode.COMM_PROTOCOL_WINNERSCUP_ROUND_INFO, new NetworkDelegate(NetRoundInfo));
		net.Send((int)datas.eLeagueRank, datas.iLeagueGrade, datas.iGroupNum, (int)datas.eCurRoundState);
	}

	static int GetRoundPoint(ArenaCupInfo info, ArenaCupInfo.ERoundState eRound)
	{
		switch (eRound)
		{
		case ArenaCupInfo.ERoundState.RoundOf16: return info.iRoundOf16Point;
		case ArenaCupInfo.ERoundState.QuarterFinals: return info.iQuarterFinalsPoint;
		case ArenaCupInfo.ERoundState.SemiFinals: return info.iSemiFinalsPoint;
		case ArenaCupInfo.ERoundState.Final: return info.iFinalPoint;
		}
		return 0;
	}

	void NetRoundInfo(ErrorCode Code)
	{
		if (Code != ErrorCode.NONE)
			return;

		List<ArenaCupUserInfo> listUser = Singleton<ArenaCupDatas>.instance.ListUserInfo;
		for (int i = 0; i < listUser.Count; ++i)
		{
			// Each row is a new instance of the prefab in the UIArenaCup bundle; row names count
			// from 1: User1, User2 and so on.
			GameObject go = Instantiate(ResourceManager.LoadData<GameObject>(AssetBundleNames.UIArenaCup, typeof(UIArenaCupUserItem).Name)) as GameObject;
			go.name = Utility.Game.AppendForamtString("User{0}", i + 1);
			go.transform.parent = GridUser.transform;
			UIArenaCupUserItem item = go.GetComponent<UIArenaCupUserItem>();
			item.SetData(listUser[i], this);
			listItem.Add(item);
		}
		// Lets the grid lay out the newly added rows.
		GridUser.repositionNow = true;
	}

	void ClearList()
	{
		foreach (UIArenaCupUserItem item in listItem)
			Destroy(item.gameObject);
		listItem.Clear();
	}

	/// <summary>Only a player still in the round attacks; the server refuses a user who is no target.</summary>
	public void OnClick_User(ArenaCupUserInfo user)
	{
		// Only a player in the Battle state can attack, and never themselves.
		if (Singleton<ArenaCupDatas>.instance.eUserState != ArenaCupDatas.EUserState.Battle || user.uid == Singleton<NetWorkObject>.instance.m_UserSeq)
			return;

		// Held for NetSelectTarget; a second tap before the answer replaces it.
		SelectedUser = user;
		var net = (NetWork_WinnersCup_Select_Target)Singleton<NetWorkObject>.instance.
			GetPacket(PacketCode.COMM_PROTOCOL_WINNERSCUP_SELECT_TARGET, new NetworkDelegate(NetSelectTarget));
		net.refUserInfo = user;
		net.Send((int)Singleton<ArenaCupDatas>.instance.eCurRoundState, user.DetailInfo.party_ver, user.uid, user.db_index);
	}

	/// <summary>The target's party becomes the enemy party; its slots after the fifth are its reserves.</summary>
	void NetSelectTarget(ErrorCode Code)
	{
		// Taken and cleared before the error check, so a failed request leaves no stale target.
		ArenaCupUserInfo user = SelectedUser;
		SelectedUser = null;
		if (Code != ErrorCode.NONE)
			return;

		ArenaCupUserInfo.SDetailInfo detail = user.DetailInfo;
		EnemyPartyInfo party = Singleton<AccountInfo>.instance.EnemyParty;
		// never shorter than before: the other modes fill the enemy party in place
		party.HeroSeq = new long[Mathf.Max(party.HeroSeq.Length, detail.HeroSeq.Length)];
		// With an old length of 7 and a 5-hero target, the array stays at 7, five uids are copied
		// and slots 5 and 6 hold 0.
		detail.HeroSeq.CopyTo(party.HeroSeq, 0);
		party.iMaxPartyCount = party.HeroSeq.Length;
		party.Heroes = detail.DicHeros;
		party.lLeaderHeroSeq = detail.lLeaderHeroSeq;
		party.eFormation = detail.eFormation;
		party.Kabbalah = detail.mKabbalahInfo;
		party.strUserName = user.userName;
		// The party screen opens on the cup map's row, in the cup mode.
		MainLobbyController.mc.OpenBattlePartyMng(Singleton<ResourceManager>.instance.GetResMap(ArenaCupMapIndex), eBattleMode.ARENACUP, eUI.UI_ARENA_CUP_PARTY);
	}
}
