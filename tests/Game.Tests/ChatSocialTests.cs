/*
 * Drives the social popups through the running client against the in-process test server: a
 * group-chat invite row, a pooled friend list, and the two visit-profile popups. Each test except
 * the friend-list one first reaches the lobby through ChatTests.Lobby, so chat data is cleared and
 * login has finished before any popup opens. The friend-list test only resets the world, because
 * that popup needs no server. Server-side effects are checked by reading account data under
 * server.sync, as every server access in these tests is done.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Kakao group invite row, the simple friend list and the profile popups.</summary>
[Collection("World")]
public class ChatSocialTests
{
	/// <summary>
	/// Shared with ChatTests so both classes reach the lobby the same way; the returned server lets
	/// a test inspect stored account data.
	/// </summary>
	static GameServer.Server Lobby() { return ChatTests.Lobby(); }

	/// <summary>
	/// Text of the first message box found. Callers use it right after an action that should have
	/// raised one, so the member access throws if no box is open.
	/// </summary>
	static string Message() { return Object.FindObjectOfType<PopupMessagebox>().LbMessage.text; }

	[Fact]
	public void KakaoChatRowShowsTheRoomAndTheServerTakesOneInvite()
	{
		Lobby();
		// The row is built from its prefab, not found in the scene, so it holds no data until
		// SetData fills it.
		UIKakaoChatItem row = ((GameObject)Object.Instantiate(UIKakaoChatItem.GetPrefab_UIKakaoChatItem())).GetComponent<UIKakaoChatItem>();
		row.SetData(0, new KakaoChatInfo { id = 77, title = "Friends", memberCount = 4 });
		Assert.Equal("Friends", row.LbName.text);
		Assert.Equal("4", row.LbMemberCount.text);
		Assert.True(row.BtUserInvite.gameObject.activeSelf);
		Assert.False(row.BtUserAlreadyInvite.gameObject.activeSelf);
		row.OnClickInvite();
		Assert.Null(Object.FindObjectOfType<PopupMessagebox>());

		// The invite is sent twice straight through the packet rather than through the row: the
		// server accepts the first invite for chat 77 and answers an immediate second with the
		// cool-time code.
		Assert.Equal(ErrorCode.SUCCESS, TestWorld.Request<NetWork_Kakao_Group_Invite>(PacketCode.COMM_PROTOCOL_KAKAO_GROUP_INVITE, p => p.Send(77)));
		Assert.Equal(ErrorCode.ERROR_KAKAO_GROUP_INVITE_COOLTIME, TestWorld.Request<NetWork_Kakao_Group_Invite>(PacketCode.COMM_PROTOCOL_KAKAO_GROUP_INVITE, p => p.Send(77)));
		// Marking the chat as invited on the client and calling UpdateData swaps the invite button
		// for the already-invited one without rebuilding the row.
		Singleton<KakaoHandler>.instance.AddInvitedChat(77);
		row.UpdateData();
		Assert.False(row.BtUserInvite.gameObject.activeSelf);
		Assert.True(row.BtUserAlreadyInvite.gameObject.activeSelf);
	}

	[Fact]
	public void SimpleFriendsFillsTheRowsItNeeds()
	{
		TestWorld.Reset();
		List<FriendInfo_Simple> list = new List<FriendInfo_Simple>
		{
			new FriendInfo_Simple { uid = 1, nickName = "Amy", AccountLevel = 3, heroLevel = 20, heroGrade = 4 },
			new FriendInfo_Simple { uid = 2, nickName = "Ben", AccountLevel = 8, heroLevel = 31, heroGrade = 5 },
		};
		Popup_SimpleFriends popup = Popup_SimpleFriends.instance;
		popup.OpenPopup("Friends", list);
		// Two frames let the wrap content lay out its rows before they are read.
		Engine.Step(2);
		Assert.Equal("Friends", popup.LbTitle.text);
		Transform rows = popup.WrapContent.transform;
		// The wrap content holds six child rows for a two-entry list; rows past the data, such as
		// row 2 below, stay inactive.
		Assert.Equal(6, rows.childCount);
		Assert.Equal(-1, popup.WrapContent.minIndex);
		UIFriendMember_Simple ben = rows.GetChild(1).GetComponent<UIFriendMember_Simple>();
		// Row 1 holds the second entry, shown as account level then nickname; its hero grade 5
		// selects the sprite star_5.
		Assert.Equal("Lv.8 Ben", ben.LbAccountInfo.text);
		Assert.Equal("star_5", ben.uiHeroInfo.SpGrade.spriteName);
		Assert.True(ben.gameObject.activeSelf);
		Assert.False(rows.GetChild(2).gameObject.activeSelf);
	}

	[Fact]
	public void ProfileShowsAndAsksForFriendship()
	{
		GameServer.Server server = Lobby();
		Popup_VisitUser popup = Popup_VisitUser.instance;
		// The last two arguments pick the arena grade and raid rank: 2 gives the gold league
		// sprite and 1 the raid_rank_1 icon, while -1 and 0 below hide both sprites.
		popup.OpenPopup(1, 1, "Tester", 10, 1001, 5, 30, 2, 0, 2, 1);
		Assert.Equal("Lv.10 Tester", popup.LbAccoutInfo.text);
		Assert.Equal("Lv.30", popup.uiHeroInfo.LbLevel.text);
		Assert.Equal("arena_league_gold", popup.SpArenaGrade.spriteName);
		Assert.Equal("raid_rank_1", popup.SpRaidIcon.spriteName);
		Assert.True(popup.BtRequestFriends.isEnabled);
		popup.OnClick_RequestFriend();
		// A successful request closes the popup, so the wait ends when the Unity object compares
		// equal to null; account 1 then lists this client's user seq first among its friend
		// requests.
		Assert.True(TestWorld.RunUntil(() => popup == null));
		lock (server.sync)
			Assert.Equal(Singleton<NetWorkObject>.instance.m_UserSeq, (long)server.accounts.Find(1).data["friend_requests"][0]);

		popup = Popup_VisitUser.instance;
		popup.OpenPopup(1, 1, "Tester", 10, 1001, 5, 30, 2, 0, -1, 0);
		Assert.False(popup.SpArenaGrade.gameObject.activeSelf);
		Assert.False(popup.SpRaidIcon.gameObject.activeSelf);
		// A second request to the same account is refused; the popup stays open and shows the
		// refusal text.
		popup.OnClick_RequestFriend();
		Assert.True(TestWorld.RunUntil(() => Object.FindObjectOfType<PopupMessagebox>() != null));
		Assert.Equal("You already sent a friend request.", Message());
		Assert.True(popup != null);

		Dictionary<long, FriendInfo_Simple> friends = Singleton<AccountInfo>.instance.DicFriends;
		// With thirty friends in DicFriends the click shows the localized request popup at once,
		// with no wait for the server.
		for (long uid = 100; uid < 130; ++uid)
			friends[uid] = new FriendInfo_Simple { uid = uid };
		popup.OnClick_RequestFriend();
		Assert.Equal(Localization.Get(LocKeys.FriendRequestPopup), Message());
		// Once account 1 is itself a friend, reopening disables the request button, and a click
		// reports the existing friendship.
		friends[1] = new FriendInfo_Simple { uid = 1 };
		popup.OpenPopup(1, 1, "Tester", 10, 1001, 5, 30, 2, 0);
		Assert.False(popup.BtRequestFriends.isEnabled);
		popup.OnClick_RequestFriend();
		Assert.Equal("This player is already your friend.", Message());

		popup.OnClick_VisitUser();
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.GetCurrentUI() == eUI.UI_FRIENDVIST));
	}

	[Fact]
	public void KakaoProfileShowsAndAsksForFriendship()
	{
		GameServer.Server server = Lobby();
		Popup_VisitUser_Kakao popup = Popup_VisitUser_Kakao.instance;
		// This variant takes bytes for grade and raid: grade 3 gives the platinum sprite and raid
		// 0 hides the raid icon.
		popup.OpenPopup(1, 1, "Tester", 10, 1001, 5, 30, 2, (byte)3, (byte)0);
		Assert.Equal("arena_league_platinum", popup.SpArenaGrade.spriteName);
		Assert.False(popup.SpRaidIcon.gameObject.activeSelf);
		popup.OnClick_RequestFriend();
		Assert.True(TestWorld.RunUntil(() => popup == null));
		// Exactly one friend request is stored for account 1.
		lock (server.sync)
			Assert.Single(server.accounts.Find(1).data["friend_requests"].AsArray());

		popup = Popup_VisitUser_Kakao.instance;
		// With raid 2 the rank is shown as label text.
		popup.OpenPopup(1, 1, "Tester", 10, 1001, 5, 30, 2, (byte)3, (byte)2);
		Assert.Equal("2", popup.LbRaidRank.text);
		popup.OnClick_VisitUser();
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.GetCurrentUI() == eUI.UI_FRIENDVIST));
	}
}
