/*
 * Exercises the chat client end to end. The game's own client logs in through TestWorld, while
 * OtherPlayer opens a second raw TCP connection to the same in-process server, so a line sent by
 * one side can be checked on the other. OtherPlayer writes newline-delimited JSON frames, each
 * holding a code and a data object, and reads frames until it meets the wanted code, dropping the
 * rest. Lobby clears ChatData before login so paragraphs from earlier tests cannot be mistaken for
 * the newest line, and Join also waits for the automatic entry into channel 1. The tests cover the
 * window's tabs and inputs, send-mode rules, whispers, channel changes, notices and the
 * sending-rate cap.
 */
using System;
using Object = UnityEngine.Object;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Another player on the same server stand-in: a plain connection speaking the frames.</summary>
class OtherPlayer : IDisposable
{
	readonly TcpClient tcp;
	readonly StreamReader reader;
	readonly StreamWriter writer;
	public long iUserSeq;

	public OtherPlayer(GameServer.Server server, string strNick)
	{
		// Connects over loopback to the server's port. The UTF-8 writer without a byte order mark,
		// with a \n line ending and AutoFlush, puts each frame on the wire at once as one clean
		// JSON line.
		tcp = new TcpClient("127.0.0.1", server.Port);
		reader = new StreamReader(tcp.GetStream(), Encoding.UTF8);
		writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
		// Authenticates with a device id built from the nickname and reads back the user seq, then
		// renames the account directly in server data under server.sync.
		Send(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH, new JsonObject { ["627"] = "device-" + strNick });
		iUserSeq = (long)Read(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH)["1"];
		lock (server.sync)
			server.accounts.Find(iUserSeq).Set("nickname", strNick);
		// The constructor waits for the enter-channel reply, so any read made afterwards starts
		// after it.
		Send(PacketCode.TCP_PROTOCOL_CHAT_ENTER_CHANNEL, new JsonObject());
		Read(PacketCode.TCP_PROTOCOL_CHAT_ENTER_CHANNEL);
	}

	public void Send(PacketCode code, JsonObject data)
	{
		// Each frame is one line: an object holding the numeric code and the data payload.
		writer.WriteLine(new JsonObject { ["code"] = (int)code, ["data"] = data }.ToJsonString());
	}

	/// <summary>The data of the next frame of that code.</summary>
	public JsonObject Read(PacketCode code)
	{
		// With a 10 s receive timeout, ReadLine throws instead of hanging the test when the
		// awaited frame never arrives.
		tcp.ReceiveTimeout = 10000;
		while (true)
		{
			// Frames of any other code, such as broadcasts the test does not check, are read and
			// dropped.
			JsonObject frame = JsonNode.Parse(reader.ReadLine()).AsObject();
			if ((int)frame["code"] == (int)code)
				return frame["data"].AsObject();
		}
	}

	/// <summary>
	/// Closing the client also closes the network stream that the reader and writer share.
	/// </summary>
	public void Dispose() { tcp.Close(); }
}

[Collection("World")]
public class ChatTests
{
	/// <summary>
	/// Text of the newest chat paragraph; size is the number of stored paragraphs, so size - 1 is
	/// the last one.
	/// </summary>
	static string Last() { return ChatData.mParagraphs[ChatData.mParagraphs.size - 1].text; }

	/// <summary>In the lobby (with no screens left from other tests), whose entry joins the chat.</summary>
	internal static GameServer.Server Lobby()
	{
		// Clearing first means Last and paragraph indexes see only this test's lines.
		ChatData.Clear();
		GameServer.Server server = TestWorld.Login();
		// bCompleteRefresh marks the lobby as ready; waiting for it keeps later clicks from
		// landing on a half-built screen.
		Assert.True(TestWorld.RunUntil(() => MainLobbyController.mc != null && MainLobbyController.mc.bCompleteRefresh));
		return server;
	}

	static GameServer.Server Join()
	{
		GameServer.Server server = Lobby();
		// Entering the lobby joins chat without any further call; channel 1 is where that
		// automatic entry lands.
		Assert.True(TestWorld.RunUntil(() => Singleton<ChatManager>.instance.GetChannel() == 1));
		return server;
	}

	[Fact]
	public void LineTypedByOnePlayerAppearsInTheOthers()
	{
		GameServer.Server server = Join();
		using (OtherPlayer bob = new OtherPlayer(server, "Bob"))
		{
			Singleton<ChatManager>.instance.OpenChatWindow();
			UIChatWindow window = Singleton<ChatManager>.instance.chatWindow;
			Engine.Step(2);
			// The channel label is the channel number followed by " Channel".
			Assert.Equal("1 Channel", window.LbChannel.text);

			// The other player's own connection also receives the line back, and the game window
			// renders the sender's name inside [u] underline markup.
			bob.Send(PacketCode.TCP_PROTOCOL_CHAT_NORMAL, new JsonObject { ["215"] = "hello", ["448"] = 0 });
			Assert.Equal("hello", (string)bob.Read(PacketCode.TCP_PROTOCOL_CHAT_NORMAL)["215"]);
			Assert.True(TestWorld.RunUntil(() => window.textChat.textLabel.text.Contains("[u]Bob[/u]: hello")));
			// The newest paragraph's first collider carries the sender's seq as param_1, which
			// ties the clickable name to that user.
			Assert.Equal(bob.iUserSeq, ChatData.mParagraphs[ChatData.mParagraphs.size - 1].colliderDatas[0].param_1);

			// Sending from the input passes through the word filter: the seven-letter word arrives
			// as seven asterisks, the sender is the default nickname Guest, and the local line
			// marks the sender with " (me)".
			window.input_normal.value = "hi badword";
			window.input_normal.Submit();
			JsonObject line = bob.Read(PacketCode.TCP_PROTOCOL_CHAT_NORMAL);
			Assert.Equal("hi *******", (string)line["215"]);
			Assert.Equal("Guest", (string)line["9"]);
			Assert.True(TestWorld.RunUntil(() => Last().Contains("Guest (me): hi *******")));
			// Submit clears the input once the line is sent.
			Assert.Equal("", window.input_normal.value);
		}
		// No engine exception may have been logged during the exchange.
		Assert.Empty(Engine.exceptions);
	}

	static UIChatWindow Window()
	{
		// Two steps let the window run its Start before a test reads its widgets.
		Singleton<ChatManager>.instance.OpenChatWindow();
		Engine.Step(2);
		return Singleton<ChatManager>.instance.chatWindow;
	}

	static string Message() { return Object.FindObjectOfType<PopupMessagebox>().LbMessage.text; }

	[Fact]
	public void WindowOpensWhispersAndCloses()
	{
		Join();
		UIChatWindow w = Window();
		Assert.True(w.gameObject.activeSelf);
		// On open the forward window sits at 0.9 alpha with the shout strip hidden; toggling the
		// shout view shows the strip and flips its arrow vertically.
		Assert.Equal(0.9f, w.ForwardWindow.color.a);
		Assert.False(w.SpShoutBG.gameObject.activeSelf);
		w.OnClick_ShoutView();
		Assert.True(w.SpShoutBG.gameObject.activeSelf);
		Assert.Equal(UIBasicSprite.Flip.Vertically, w.SpShoutArrow.flip);
		// Opening a whisper switches the send type, fills the nickname, swaps the normal input for
		// the whisper inputs and hides the shout strip again.
		w.OpenWhisper("Bob");
		Assert.Equal(ChatManager.eChatSendType.Whisper, Singleton<ChatManager>.instance.chatSendType);
		Assert.Equal("Bob", w.input_nickname.value);
		Assert.True(w.whisperParent.activeSelf);
		Assert.False(w.input_normal.gameObject.activeSelf);
		Assert.False(w.SpShoutBG.gameObject.activeSelf);
		w.CloseUI();
		Assert.False(w.gameObject.activeSelf);
	}

	[Fact]
	public void WhisperOpenedBeforeTheWindowStartsKeepsItsNickname()
	{
		Lobby();
		// The whisper is opened in the same frame as the window, before its Start runs; the
		// nickname must survive that Start.
		Singleton<ChatManager>.instance.OpenChatWindow();
		Singleton<ChatManager>.instance.chatWindow.OpenWhisper("Bob");
		Engine.Step(2);
		Assert.Equal("Bob", Singleton<ChatManager>.instance.chatWindow.input_nickname.value);
	}

	[Fact]
	public void LobbyOpensTheChatWhoseWhisperTabAndButtonsWork()
	{
		Join();
		// Each step uses real button clicks instead of calling the handlers directly.
		Assert.True(NGUITools.Click(MainLobbyController.mc.lobby.BtChat.gameObject));
		Engine.Step(2);
		UIChatWindow w = Singleton<ChatManager>.instance.chatWindow;
		Assert.True(w.input_normal.gameObject.activeInHierarchy);
		Assert.False(w.input_nickname.gameObject.activeInHierarchy || w.input_whisper.gameObject.activeInHierarchy);
		// The whisper tab is found by name under the send-mode button group.
		Assert.True(NGUITools.Click(w.multyButton.transform.Find("BtWhisper").gameObject));
		Assert.Equal(ChatManager.eChatSendType.Whisper, Singleton<ChatManager>.instance.chatSendType);
		Assert.True(w.input_nickname.gameObject.activeInHierarchy && w.input_whisper.gameObject.activeInHierarchy);
		Assert.False(w.input_normal.gameObject.activeSelf);
		Assert.True(NGUITools.Click(w.transform.Find("BtShoutView").gameObject));
		Assert.True(w.SpShoutBG.gameObject.activeSelf);
		Assert.True(NGUITools.Click(w.transform.Find("BtOption").gameObject));
		Assert.True(Singleton_AssetUI<Popup_ChatOption>.instance.gameObject.activeSelf);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void SendModesNeedGuildCrystalLevelAndShoutsOn()
	{
		Join();
		AccountData account = Singleton<AccountInfo>.instance.account;
		UIChatWindow w = Window();
		// Whether the input's collider is enabled is how these tests see if typing is allowed in
		// the chosen mode.
		BoxCollider2D col = w.input_normal.GetComponent<BoxCollider2D>();
		// Guild uid 0 means no guild, so guild mode is refused with a message and the input stays
		// blocked.
		Singleton<AccountInfo>.instance.guild.uid = 0;
		w.multyButton.ForceClickButton((int)ChatManager.eChatSendType.Guild);
		Assert.False(col.enabled);
		Assert.Equal("You are not a guild member.", Message());

		// Shout checks crystals before level: with 0 crystals the crystal message shows; with 100
		// the level rule is met next.
		account.Crystal = 0;
		w.multyButton.ForceClickButton((int)ChatManager.eChatSendType.Shout);
		Assert.Equal("Not enough crystals.", Message());
		account.Crystal = 100;
		w.multyButton.ForceClickButton((int)ChatManager.eChatSendType.Shout);
		Assert.Equal("Shouting needs level 5.", Message());
		Assert.False(col.enabled);

		// The options popup re-checks the shout input: the level still counts.
		w.OnClick_OptionWindow();
		Popup_ChatOption option = Singleton_AssetUI<Popup_ChatOption>.instance;
		NGUITools.Click(option.BtClose.gameObject);
		Assert.False(col.enabled);
		// At level 10, closing the options reopens the shout input; turning the shout toggle off
		// blocks it again and CheckOnNotice reports shouts as off.
		account.Level = 10;
		w.OnClick_OptionWindow();
		NGUITools.Click(option.BtClose.gameObject);
		Assert.True(col.enabled);
		w.OnClick_OptionWindow();
		option.ToggleShout.value = false;
		NGUITools.Click(option.BtClose.gameObject);
		Assert.False(col.enabled);
		Assert.False(ChatManager.CheckOnNotice(ChatManager.eChatType.CHAT_SHOUT));
	}

	[Fact]
	public void GuildLineAndPaidShoutReachTheOther()
	{
		GameServer.Server server = Join();
		using (OtherPlayer bob = new OtherPlayer(server, "Bob"))
		{
			lock (server.sync)
			{
				// Both accounts go into guild 5 on the server, and the client copy is set to
				// match, since the client checks its own data before sending, as the previous test
				// shows.
				server.accounts.Find(Singleton<NetWorkObject>.instance.m_UserSeq).Set("guild_seq", 5);
				server.accounts.Find(Singleton<NetWorkObject>.instance.m_UserSeq).Set("level", 10);
				server.accounts.Find(bob.iUserSeq).Set("guild_seq", 5);
			}
			AccountInfo info = Singleton<AccountInfo>.instance;
			info.guild.uid = 5;
			info.account.Level = 10;
			info.account.Crystal = 100;
			UIChatWindow w = Window();
			w.multyButton.ForceClickButton((int)ChatManager.eChatSendType.Guild);
			w.input_normal.value = "raid now";
			w.input_normal.Submit();
			Assert.Equal("raid now", (string)bob.Read(PacketCode.TCP_PROTOCOL_CHAT_GUILD)["215"]);
			Assert.True(TestWorld.RunUntil(() => Last().Contains("(Guild) Guest (me): raid now")));

			w.multyButton.ForceClickButton((int)ChatManager.eChatSendType.Shout);
			w.input_normal.value = "hello world";
			w.input_normal.Submit();
			// A shout first asks for payment: the buy box shows price 10, and confirming takes
			// crystals from 100 to 90 before the line reaches the other player.
			PopupMessagebox_Buy buy = Object.FindObjectOfType<PopupMessagebox_Buy>();
			Assert.Equal("10", buy.LbPrice.text);
			NGUITools.Click(buy.BtYes.gameObject);
			Assert.True(TestWorld.RunUntil(() => info.account.Crystal == 90));
			Assert.Equal("hello world", (string)bob.Read(PacketCode.TCP_PROTOCOL_CHAT_WORLD)["215"]);
			// A delivered shout adds one shout paragraph, raises the top banner and fills the
			// window's shout line; the banner hides again within 3.5 s.
			Assert.True(TestWorld.RunUntil(() => ChatData.mParagraphShout.size == 1 && Object.FindObjectOfType<UIChatTop_Shout>() != null));
			Assert.Equal("", w.input_normal.value);
			UIChatTop_Shout top = Object.FindObjectOfType<UIChatTop_Shout>();
			Assert.Contains("hello world", top.LbMessage.text);
			Assert.Contains("hello world", w.LbShoutTextLine.text);
			Engine.RunFor(3.5f);
			Assert.False(top.gameObject.activeSelf);

			// Sent straight over TCP, with no client-side checks, the other player's shout comes
			// back carrying 111 under key 6.
			bob.Send(PacketCode.TCP_PROTOCOL_CHAT_WORLD, new JsonObject { ["215"] = "free?" });
			Assert.Equal(111, (int)bob.Read(PacketCode.TCP_PROTOCOL_CHAT_WORLD)["6"]);
		}
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void WhisperRefusesEmptyPlaceholderAndOwnName()
	{
		GameServer.Server server = Join();
		using (OtherPlayer bob = new OtherPlayer(server, "Bob"))
		{
			UIChatWindow w = Window();
			// Three nicknames are refused on the client: empty, the placeholder text itself and
			// the sender's own name Guest. Each time the whisper text stays in its input.
			w.OpenWhisper("");
			w.input_nickname.defaultText = "Name";
			foreach (string nick in new[] { "", "Name", "Guest" })
			{
				w.input_nickname.value = nick;
				w.input_whisper.value = "psst";
				w.OnSumit_Whisper();
				Assert.Equal("psst", w.input_whisper.value);
			}
			// A real target receives the text with the sender's nickname. The local line shows the
			// target before ">>", and the nickname is kept as Whisper_Nick.
			w.input_nickname.value = "Bob";
			w.OnSumit_Whisper();
			JsonObject line = bob.Read(PacketCode.TCP_PROTOCOL_CHAT_WHISPER);
			Assert.Equal("psst", (string)line["215"]);
			Assert.Equal("Guest", (string)line["349"]);
			Assert.True(TestWorld.RunUntil(() => Last() == " (Whisper) Bob >> : psst[-]"));
			Assert.Equal("", w.input_whisper.value);
			Assert.Equal("Bob", Singleton<ChatManager>.instance.Whisper_Nick);

			// An unknown nickname produces a system line saying the player is not in chat.
			w.input_nickname.value = "Nobody";
			w.input_whisper.value = "hi";
			w.OnSumit_Whisper();
			Assert.True(TestWorld.RunUntil(() => Last() == " (Whisper) : The player is not in chat.[-]"));
		}
	}

	[Fact]
	public void ChannelNoticesAndSpamCap()
	{
		GameServer.Server server = Join();
		UIChatWindow w = Window();
		// The channel button opens the on-screen keyboard; entering 7 and pressing done changes
		// the channel and posts an entry notice.
		Assert.True(NGUITools.Click(w.transform.Find("BtChannel").gameObject));
		TouchScreenKeyboard.current.text = "7";
		TouchScreenKeyboard.current.done = true;
		Assert.True(TestWorld.RunUntil(() => Singleton<ChatManager>.instance.GetChannel() == 7));
		Assert.Equal("7 Channel", w.LbChannel.text);
		Assert.Equal("(Notice) You entered channel 7.[-]", Last());

		using (OtherPlayer bob = new OtherPlayer(server, "Bob"))
		{
			// A summon frame is formatted with the sender's name, then the hero in yellow
			// underlined markup with its grade stars.
			bob.Send(PacketCode.TCP_PROTOCOL_CHAT_SYSTEM, new JsonObject { ["250"] = (int)ChatManager.eChatType.CHAT_SUMMON, ["50"] = 1001 });
			Assert.True(TestWorld.RunUntil(() => Last() == "Bob summoned [FFFF00][u]Ares ☆x5[/u][-] Hero![-]"));
			foreach (string notice in new[] { "A", "B", "C" })
				bob.Send(PacketCode.TCP_PROTOCOL_CHAT_SYSTEM, new JsonObject { ["250"] = (int)ChatManager.eChatType.CHAT_NOTICE, ["215"] = notice });
			// Three notices queue up. The window shows two at a time, and after 8.3 s it has moved
			// on by one, so the second and third remain.
			Assert.True(TestWorld.RunUntil(() => Singleton<ChatManager>.instance.NoticeLists.Count == 3));
		}
		Assert.Equal("A", w.LbNotice01.text);
		Assert.Equal("B", w.LbNotice02.text);
		Engine.RunFor(8.3f);
		Assert.Equal("B", w.LbNotice01.text);
		Assert.Equal("C", w.LbNotice02.text);

		for (int i = 0; i < 7; ++i)
		{
			w.input_normal.value = "line " + i;
			w.OnSumit_Normal();
		}
		Assert.Equal("line 6", w.input_normal.value);
		Assert.Equal("You are chatting too fast. Please wait a moment.", Singleton_AssetUI<Popup_Tooltip>.instance.LbMessage.text);
		Engine.RunFor(10.5f);
		w.OnSumit_Normal();
		Assert.Equal("", w.input_normal.value);
		Assert.Empty(Engine.exceptions);
	}
}
