/*
 * Tests the static chat history. Each test resets the world and ChatData, feeds messages through
 * its Add and Recv methods, and compares the newest paragraph's text, color and click records. All
 * state is static: mParagraphs, mParagraphShout and a private pool of click records. Fresh must
 * therefore run first, and the history test rebuilds all three after Release so later tests still
 * work. The last test instead instantiates the UIChatCollider prefab and checks where its collider
 * covers a linked word.
 */
using UnityEngine;
using Xunit;

/// <summary>The chat history and its lines (ChatData), and the click zones over linked words.</summary>
[Collection("World")]
public class ChatDataTests
{
	static ChatData.Paragraph Last() { return ChatData.mParagraphs[ChatData.mParagraphs.size - 1]; }

	/// <summary>
	/// The own nickname "Me" and user seq 7 are what the own-line and outgoing-whisper formats
	/// depend on.
	/// </summary>
	static void Fresh()
	{
		TestWorld.Reset();
		ChatData.Clear();
		Singleton<AccountInfo>.instance.account.Nickname = "Me";
		Singleton<NetWorkObject>.instance.m_UserSeq = 7;
	}

	[Fact]
	public void HistoryKeeps30LinesAnd10ShoutsReusingTheOldest()
	{
		Fresh();
		// The first paragraph and its first click record are kept so the test can see them reused.
		ChatData.Paragraph first = ChatData.RecvOtherUser(0, 1, 1, 0, 0, "A", 0, "line 0");
		ChatColliderData firstRecord = first.colliderDatas[0];
		for (int i = 1; i < 31; ++i)
			ChatData.RecvOtherUser(0, 1, 1, 0, 0, "A", 0, "line " + i);
		Assert.Equal(30, ChatData.mParagraphs.size);
		Assert.Same(first, Last());
		Assert.EndsWith("line 30", first.text);
		Assert.Null(firstRecord.text);
		// The emptied record is taken back for the next line, now with param_1 2 from user 2.
		ChatData.RecvOtherUser(0, 2, 1, 0, 0, "B", 0, "line 31");
		Assert.Same(firstRecord, Last().colliderDatas[0]);
		Assert.Equal(2, firstRecord.param_1);

		// Eleven shouts keep only the last 10, so "shout 0" is gone.
		for (int i = 0; i < 11; ++i)
			ChatData.AddShout("shout " + i, null);
		Assert.Equal(10, ChatData.mParagraphShout.size);
		Assert.Equal("shout 1", ChatData.mParagraphShout[0].text);

		ChatData.Clear();
		Assert.Equal(0, ChatData.mParagraphs.size);
		ChatData.Release();
		Assert.Null(ChatData.mParagraphs);
		// Release nulled the lists, so they and the private record pool are rebuilt by reflection
		// for later tests.
		ChatData.mParagraphs = new BetterList<ChatData.Paragraph>();
		ChatData.mParagraphShout = new BetterList<ChatData.Paragraph>();
		typeof(ChatData).GetField("OffCollderDatas", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
			.SetValue(null, new System.Collections.Generic.Dictionary<ChatColliderData.eType, System.Collections.Generic.List<ChatColliderData>>());
	}

	[Fact]
	public void OwnAndIncomingLines()
	{
		Fresh();
		ChatData.AddMyChat("hi", 3, 1);
		Assert.Equal("<A3><R1> Me (me): hi[-]", Last().text);
		Assert.Equal(UIChatWindow.ColorTable.My, Last().color);
		// Own lines carry no click records.
		Assert.Null(Last().colliderDatas);
		ChatData.AddMyGuildMessage("team", 0, 0);
		Assert.Equal(" (Guild) Me (me): team[-]", Last().text);
		Assert.Equal(UIChatWindow.ColorTable.Guild, Last().color);

		// A first argument of 5 makes RecvOtherUser return null.
		Assert.Null(ChatData.RecvOtherUser(5, 9, 2, 0, 0, "Bob", 0, "x"));
		// The nickname record takes param_1 9 and param_2 2 from the second and third arguments.
		ChatData.RecvGuildMessage(0, 9, 2, 0, 2, "Bob", 0, "go");
		Assert.Equal("<R2> (Guild) [u]Bob[/u]: go[-]", Last().text);
		ChatColliderData nick = Last().colliderDatas[0];
		Assert.Equal(ChatColliderData.eType.NICKNAME, nick.type);
		Assert.Equal("Bob", nick.text);
		Assert.Equal(9, nick.param_1);
		Assert.Equal(2, nick.param_2);

		ChatData.RecvWhisperMessage(0, 9, 2, 0, 0, "Bob", "Me", 0, "psst");
		Assert.Equal(" (Whisper) [u]Bob[/u]: psst[-]", Last().text);
		// Sender seq 7 equals the own seq set in Fresh, so the whisper is shown in its outgoing
		// form naming the receiver.
		ChatData.RecvWhisperMessage(0, 7, 1, 0, 0, "Me", "Bob", 0, "back");
		Assert.Equal(" (Whisper) Bob >> : back[-]", Last().text);
		// Result code 203 turns the whisper into the not-in-chat message.
		ChatData.RecvWhisperMessage(203, 0, 0, 0, 0, "", "", 0, "");
		Assert.Equal(" (Whisper) : The player is not in chat.[-]", Last().text);

		ChatData.RecvShoutMessage(0, 9, 2, 0, 0, "Bob", 0, "all", true);
		Assert.Equal(1, ChatData.mParagraphShout.size);
		Assert.Equal(UIChatWindow.ColorTable.Shout, ChatData.mParagraphShout[0].color);
	}

	[Fact]
	public void SystemNotices()
	{
		Fresh();
		ChatData.RecvChannelEnter(0, 3);
		Assert.Equal("(Notice) You entered channel 3.[-]", Last().text);
		// Code -2 gives null, 201 gives the not-in-chat notice, and code 0 with channel 0 gives
		// not-found, while channel 3 was entered.
		Assert.Null(ChatData.RecvChannelEnter(-2, 0));
		ChatData.RecvChannelEnter(201, 0);
		Assert.Equal("(Notice) You are not in a chat channel.[-]", Last().text);
		ChatData.RecvChannelEnter(0, 0);
		Assert.Equal("(Notice) The channel was not found.[-]", Last().text);
		ChatData.AddGuildRaidRemain(2, true);
		Assert.Equal("(Notice) The guild raid starts in 2 hours.[-]", Last().text);
		ChatData.AddGuildRaidRemain(1, false);
		Assert.Equal("(Notice) The guild raid ends in 1 hours.[-]", Last().text);
		ChatData.AddGuildRaidStart();
		Assert.Equal("(Notice) The guild raid has started.[-]", Last().text);
		ChatData.AddGuildRaidEnd();
		Assert.Equal("(Notice) The guild raid has ended.[-]", Last().text);
		ChatData.AddTreasureDungeionReset("Treasures are back.");
		Assert.Equal("(Notice) Treasures are back.[-]", Last().text);
		ChatData.RecvRaidBossKill(0, 44, "Wolves", 3);
		Assert.Equal("(Notice) Guild Wolves defeated the raid boss 3 times![-]", Last().text);
		Assert.Equal(ChatColliderData.eType.GUILD, Last().colliderDatas[0].type);
		Assert.Equal(44, Last().colliderDatas[0].param_1);
		ChatData.RecvBigBosssFind(0, 9, 2, "Bob", 4);
		Assert.Equal("(Notice) Bob found a big boss in area 4![-]", Last().text);
		Assert.Equal(ChatColliderData.eType.NICKNAME, Last().colliderDatas[0].type);
		ChatData.RecvRealTimeNoticeAck(0, "Maintenance at 5.");
		Assert.Equal("(Announcement) Maintenance at 5.[-]", Last().text);
		Assert.Equal(UIChatWindow.ColorTable.RealtimeNotice, Last().color);
	}

	[Fact]
	public void AchievementsLinkTheHeroOrItem()
	{
		Fresh();
		// The linked hero text is record 1, because record 0 is the nickname.
		const string ares = "[FFFF00][u]Ares ☆x5[/u][-] Hero";
		ChatData.RecvSummon(0, 9, 2, "Bob", 1001);
		Assert.Equal("Bob summoned " + ares + "![-]", Last().text);
		Assert.Equal(ChatColliderData.eType.HERO, Last().colliderDatas[1].type);
		Assert.Equal(ares, Last().colliderDatas[1].text);
		// Unknown hero 4242 is still announced, as "Unknown ☆x0", but an unknown item gives null.
		ChatData.RecvSummon(0, 9, 2, "Bob", 4242);
		Assert.Equal("Bob summoned [FFFF00][u]Unknown ☆x0[/u][-] Hero![-]", Last().text);
		Assert.Null(ChatData.RecvTakeItem(0, 9, 2, "Bob", eGetItemLoc.Battle, eBattleMode.STORY, 0, 4242, 0, 0, 0, 0f, 0, 0f, 0, 0f, 0, 0f));

		// The ninth argument 7 becomes the item's enchant, and 1.5 becomes bonusValue01.
		ChatData.RecvTakeItem(0, 9, 2, "Bob", eGetItemLoc.Battle, eBattleMode.STORY, 3, 5001, 7, 1, 2, 1.5f, 0, 0f, 0, 0f, 0, 0f);
		Assert.Equal("Bob got [FFFF00][u]Flame Sword ☆x4[/u][-] Item from STORY![-]", Last().text);
		ChatColliderData_Item item = (ChatColliderData_Item)Last().colliderDatas[1];
		Assert.Equal(7, item.enchant);
		Assert.Equal(1.5f, item.bonusValue01);
		// For a hero combine, item index 1001 is linked as a hero, and param_2 takes 6 from the
		// seventh argument.
		ChatData.RecvTakeItem(0, 9, 2, "Bob", eGetItemLoc.HeroCombine, eBattleMode.NONE, 6, 1001, 0, 0, 0, 0f, 0, 0f, 0, 0f, 0, 0f);
		Assert.Equal(ChatColliderData.eType.HERO, Last().colliderDatas[1].type);
		Assert.Equal(6, Last().colliderDatas[1].param_2);

		ChatData.RecvEvolution(0, 9, 2, "Bob", 1001, 6);
		Assert.Equal("Bob evolved [FFFF00][u]Ares ☆x6[/u][-] Hero![-]", Last().text);
		ChatData.RecvAwaken(0, 9, 2, "Bob", 1001, 5, 40);
		Assert.Equal("Bob awakened " + ares + ": Ares the Awakened![-]", Last().text);
		Assert.Equal(40, Last().colliderDatas[1].param_3);
		ChatData.RecvEnchant(0, 9, 2, "Bob", 1, 2.5f, 5001, 9, 1, 0, 0f, 0, 0f, 0, 0f, 0, 0f);
		Assert.Equal("Bob enchanted [FFFF00][u]Fire Flame Sword ☆x4[/u][-] Item to +9![-]", Last().text);
		Assert.Equal(2.5f, ((ChatColliderData_Item)Last().colliderDatas[1]).spellValue);
		ChatData.RecvSpell(0, 9, 2, "Bob", 1, 2.5f, 5001, 0, 1, 0, 0f, 0, 0f, 0, 0f, 0, 0f);
		Assert.Equal("Bob put a grade 3 spell on [FFFF00][u]Fire Flame Sword ☆x4[/u][-] Item![-]", Last().text);
		ChatData.RecvDeathKnightMsg(0, 9, 2, "Bob", 1001, 2);
		Assert.Equal("Bob raised the death knight [FFFF00][u]Ares ☆x6[/u][-] Hero to level 10![-]", Last().text);
		Assert.Equal(ChatColliderData.eType.DEATHKNIGHT, Last().colliderDatas[1].type);
		Assert.Equal(11, Last().colliderDatas[1].param_2);
		Assert.Equal(60, Last().colliderDatas[1].param_3);
	}

	[Fact]
	public void ClickZoneCoversTheLinkedWord()
	{
		TestWorld.Reset();
		UIChatCollider zone = ((GameObject)Object.Instantiate(UIChatCollider.GetPrefab_UIChatCollider())).GetComponent<UIChatCollider>();
		ChatColliderData data = new ChatColliderData { type = ChatColliderData.eType.NICKNAME, text = "Bob" };
		// With a line height of 20 the zone covers only the underlined Bob, with its offset at
		// (56, 10) and its size at (53, 20).
		zone.SetCollider(null, "ab[u]Bob[/u]: hi", 20f, data);
		Assert.Equal(new Vector2(32f + 24f, 10f), zone.collider.offset);
		Assert.Equal(new Vector2(53f, 20f), zone.collider.size);
		zone.SetLine(2, 20f);
		Assert.Equal(50f, zone.collider.offset.y);
		Assert.True(zone.collider.enabled);
		zone.SetLine(-1, 20f);
		Assert.False(zone.collider.enabled);
		// When the linked word is not in the text, the zone drops its data and hides itself.
		zone.SetCollider(null, "no such word", 20f, data);
		Assert.Null(zone.data);
		Assert.False(zone.gameObject.activeSelf);
	}
}
