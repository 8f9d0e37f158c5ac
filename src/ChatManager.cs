/*
 * Routes the chat connection's pushes to ChatData and keeps the chat state the UI reads. Init
 * reads the megaphone table and registers handlers on NetWorkObject for channel entry, the four
 * line codes sharing RecvLine, and system notices. Each handler parses a JSON frame and dispatches
 * by packet code or by the notice's eChatType; shouts and notice kinds the player switched off are
 * dropped first. Accepted shouts are queued, Update hands one per frame to the top banner, and an
 * open chat window is refreshed directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The chat of the game: the send mode, the channel, the notices, the shouts waiting for the top banner and the
/// last whisper target. It takes the chat frames of NetWorkObject and hands them to ChatData's receivers.
/// </summary>
public class ChatManager : Singleton<ChatManager>
{
	public enum eChatSendType { Normal, Guild, Whisper, Shout }

	/// <summary>The kinds of chat lines a player can switch off in the chat options; a system notice frame carries one.</summary>
	public enum eChatType { CHAT_SHOUT, CHAT_NOTICE, CHAT_SUMMON, CHAT_TAKEITEM, CHAT_EVOLUTION, CHAT_AWAKEN, CHAT_DEATHKNIGHT, CHAT_BIGBOSS, CHAT_GUILDRAID }

	public eChatSendType chatSendType { get; set; }
	public string Whisper_Nick { get; set; }

	/// <summary>
	/// Filled in Init from the Megaphone table; with several rows the last one wins, and with none
	/// both stay 0.
	/// </summary>
	public int shoutPrice;
	public int shoutLevel;

	public List<string> NoticeLists = new List<string>();
	/// <summary>Shouts (text, colour) waiting for the top banner.</summary>
	public Queue<KeyValuePair<string, string>> shoutQueue = new Queue<KeyValuePair<string, string>>();

	/// <summary>
	/// Null until OpenChatWindow first runs, which is why each receive handler checks it before
	/// updating the window.
	/// </summary>
	public UIChatWindow chatWindow;
	UIChatTop_Shout m_ShoutTop;
	/// <summary>
	/// Set only by a successful channel entry; IsConnect needs it above 0.
	/// </summary>
	int iChannel;

	public override void Init()
	{
		Whisper_Nick = string.Empty;
		foreach (ResMegaphone r in ResourceManager.LoadTable<ResMegaphone>("Megaphone"))
		{
			shoutLevel = r.level;
			shoutPrice = r.crystal;
		}
		// Assigning by key replaces any earlier handler for the same code, so a second Init does
		// not register twice.
		Dictionary<PacketCode, Action<string>> handlers = Singleton<NetWorkObject>.instance.pushHandlers;
		handlers[PacketCode.TCP_PROTOCOL_CHAT_ENTER_CHANNEL] = RecvEnterChannel;
		// Each lambda passes its own code so the four line kinds share one parser.
		handlers[PacketCode.TCP_PROTOCOL_CHAT_NORMAL] = data => RecvLine(PacketCode.TCP_PROTOCOL_CHAT_NORMAL, data);
		handlers[PacketCode.TCP_PROTOCOL_CHAT_GUILD] = data => RecvLine(PacketCode.TCP_PROTOCOL_CHAT_GUILD, data);
		handlers[PacketCode.TCP_PROTOCOL_CHAT_WHISPER] = data => RecvLine(PacketCode.TCP_PROTOCOL_CHAT_WHISPER, data);
		handlers[PacketCode.TCP_PROTOCOL_CHAT_WORLD] = data => RecvLine(PacketCode.TCP_PROTOCOL_CHAT_WORLD, data);
		handlers[PacketCode.TCP_PROTOCOL_CHAT_SYSTEM] = RecvSystem;
	}

	/// <summary>Whether that kind of line is switched on in the chat options (on unless switched off).</summary>
	public static bool CheckOnNotice(eChatType type)
	{
		// The key is the enum name, e.g. ChatOption_CHAT_SHOUT; a missing key counts as on, and
		// any stored value other than 1 counts as off.
		return PlayerPrefs.GetInt("ChatOption_" + type, 1) == 1;
	}

	public bool IsConnect()
	{
		return Singleton<NetWorkObject>.instance.IsConnected && iChannel > 0;
	}

	/// <summary>The channel joined; 0 before one is.</summary>
	public int GetChannel()
	{
		return iChannel;
	}

	/// <summary>Channel 0 lets the server pick one.</summary>
	public void SendEnterChennel(int iEnter)
	{
		// The server's answer comes back through RecvEnterChannel.
		Singleton<NetWorkObject>.instance.SendEnterChannel(iEnter);
	}

	public void OpenChatWindow()
	{
		if (chatWindow == null)
		{
			GameObject root = GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera);
			chatWindow = ((GameObject)Instantiate(UIChatWindow.GetPrefab_UIChatWindow(), root.transform)).GetComponent<UIChatWindow>();
			// The prefab's input events: return in an input sends it.
			chatWindow.input_normal.onSubmit.Add(new EventDelegate(chatWindow.OnSumit_Normal));
			chatWindow.input_whisper.onSubmit.Add(new EventDelegate(chatWindow.OnSumit_Whisper));
		}
		chatWindow.OpenUI();
	}

	/// <summary>Shows the waiting shouts on the top banner of the current scene, making the banner when needed.</summary>
	void Update()
	{
		if (shoutQueue.Count == 0)
			return;
		if (m_ShoutTop == null)
		{
			GameObject root = GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera);
			// Without a UI camera the shout stays queued and is tried again next frame.
			if (root == null)
				return;
			// Unity's null check also turns true once a scene change destroys the banner, so a new
			// one is made for the next scene.
			m_ShoutTop = Instantiate(ResourceManager.LoadData<UIChatTop_Shout>(AssetBundleNames.UICommon, UIChatTop_Shout.prefab_UIChatTopShout, ResourceManager.StringKeys.ext), root.transform);
		}
		// One shout per frame: three waiting shouts reach the banner over three frames.
		KeyValuePair<string, string> shout = shoutQueue.Dequeue();
		m_ShoutTop.PushMessage(shout.Key, shout.Value);
	}

	/// <summary>Tells every chatting player that this player got the hero.</summary>
	public void SendSystem_TakeItem(eGetItemLoc loc, eBattleMode mode, HeroInfo hero)
	{
		// RecvSystem reads these same fields: value1 as the location, mode_type as the mode and
		// item_index as the item.
		Singleton<NetWorkObject>.instance.SendChat(PacketCode.TCP_PROTOCOL_CHAT_SYSTEM, new System.Text.Json.Nodes.JsonObject
		{
			[packet_string.type] = (int)eChatType.CHAT_TAKEITEM,
			[packet_string.value1] = (int)loc,
			[packet_string.mode_type] = (int)mode,
			[packet_string.item_index] = hero.heroIndex,
		});
	}

	void RecvEnterChannel(string data)
	{
		JSONObject json = JSONObject.Create(data, -2, false, false);
		int iResult = 0;
		int iEnter = 0;
		json.GetField(ref iResult, packet_string.result);
		json.GetField(ref iEnter, packet_string.number);
		// Only a result of 0 with a positive number changes the channel; a failure keeps the old
		// one, yet ChatData still hears the result.
		if (iResult == 0 && iEnter > 0)
			iChannel = iEnter;
		ChatData.RecvChannelEnter(iResult, iEnter);
		if (chatWindow != null)
		{
			chatWindow.UpdateChannel();
			chatWindow.StartNotice();
		}
	}

	void RecvLine(PacketCode code, string data)
	{
		JSONObject json = JSONObject.Create(data, -2, false, false);
		int iResult = 0, iDbIndex = 0, iArenaRank = 0, iRaidRank = 0, iLang = 0;
		long lUserSeq = 0;
		string strNick = string.Empty, strSendNick = string.Empty, strText = string.Empty;
		json.GetField(ref iResult, packet_string.result);
		json.GetField(ref lUserSeq, packet_string.user_seq);
		json.GetField(ref iDbIndex, packet_string.db_index);
		json.GetField(ref iArenaRank, packet_string.arena_rank);
		json.GetField(ref iRaidRank, packet_string.rank);
		json.GetField(ref strNick, packet_string.nickname);
		json.GetField(ref strSendNick, packet_string.send_nickname);
		json.GetField(ref iLang, packet_string.lang_type);
		json.GetField(ref strText, packet_string.text);
		// A line is the player's own when it succeeded and carries the player's user seq; own
		// lines go to the AddMy calls, which take only the text and ranks.
		bool bMine = iResult == 0 && lUserSeq == Singleton<NetWorkObject>.instance.m_UserSeq;

		switch (code)
		{
		case PacketCode.TCP_PROTOCOL_CHAT_NORMAL:
			if (bMine)
				ChatData.AddMyChat(strText, iArenaRank, iRaidRank);
			else
				ChatData.RecvOtherUser(iResult, lUserSeq, iDbIndex, iArenaRank, iRaidRank, strNick, iLang, strText);
			break;
		case PacketCode.TCP_PROTOCOL_CHAT_GUILD:
			if (bMine)
				ChatData.AddMyGuildMessage(strText, iArenaRank, iRaidRank);
			else
				ChatData.RecvGuildMessage(iResult, lUserSeq, iDbIndex, iArenaRank, iRaidRank, strNick, iLang, strText);
			break;
		case PacketCode.TCP_PROTOCOL_CHAT_WHISPER:
			// Whispers have no own-line branch; both nicknames go to ChatData.
			ChatData.RecvWhisperMessage(iResult, lUserSeq, iDbIndex, iArenaRank, iRaidRank, strSendNick, strNick, iLang, strText);
			break;
		case PacketCode.TCP_PROTOCOL_CHAT_WORLD:
			// With shouts switched off the line is dropped before ChatData sees it, so neither the
			// banner nor the window shows it.
			if (!CheckOnNotice(eChatType.CHAT_SHOUT))
				return;
			ChatData.Paragraph p = ChatData.RecvShoutMessage(iResult, lUserSeq, iDbIndex, iArenaRank, iRaidRank, strNick, iLang, strText, true);
			// A null paragraph from ChatData means nothing is queued or shown.
			if (p == null)
				return;
			shoutQueue.Enqueue(new KeyValuePair<string, string>(p.text, p.color));
			if (chatWindow != null)
				chatWindow.UpdateShoutChatLine(p.text, p.color);
			break;
		}
	}

	/// <summary>A notice: its eChatType in type, the player in user_seq/db_index/nickname, the rest by kind.</summary>
	void RecvSystem(string data)
	{
		JSONObject json = JSONObject.Create(data, -2, false, false);
		int iResult = 0, iType = 0, iDbIndex = 0, iHero = 0, iGrade = 0, iLevel = 0, iValue1 = 0, iValue2 = 0, iMode = 0, iItem = 0, iNumber = 0;
		long lUserSeq = 0, lGuildSeq = 0;
		string strNick = string.Empty, strText = string.Empty, strGuild = string.Empty;
		json.GetField(ref iResult, packet_string.result);
		json.GetField(ref iType, packet_string.type);
		json.GetField(ref lUserSeq, packet_string.user_seq);
		json.GetField(ref iDbIndex, packet_string.db_index);
		json.GetField(ref strNick, packet_string.nickname);
		json.GetField(ref iHero, packet_string.hero_index);
		json.GetField(ref iGrade, packet_string.grade);
		json.GetField(ref iLevel, packet_string.level);
		json.GetField(ref iValue1, packet_string.value1);
		json.GetField(ref iValue2, packet_string.value2);
		json.GetField(ref iMode, packet_string.mode_type);
		json.GetField(ref iItem, packet_string.item_index);
		json.GetField(ref iNumber, packet_string.number);
		json.GetField(ref lGuildSeq, packet_string.guild_seq);
		json.GetField(ref strGuild, packet_string.guildname);
		json.GetField(ref strText, packet_string.text);

		// A type number outside the enum still gets an option key, named by its number, and
		// matches no case, so it is ignored.
		eChatType type = (eChatType)iType;
		if (!CheckOnNotice(type))
			return;
		switch (type)
		{
		case eChatType.CHAT_NOTICE:
			// The notice is kept and the window's notice display restarted only when ChatData
			// accepts it.
			if (ChatData.RecvRealTimeNoticeAck(iResult, strText) != null)
			{
				NoticeLists.Add(strText);
				if (chatWindow != null)
					chatWindow.StartNotice();
			}
			break;
		case eChatType.CHAT_SUMMON:
			ChatData.RecvSummon(iResult, lUserSeq, iDbIndex, strNick, iHero);
			break;
		case eChatType.CHAT_TAKEITEM:
			// The trailing arguments are passed as zeros, as this notice carries nothing for them.
			ChatData.RecvTakeItem(iResult, lUserSeq, iDbIndex, strNick, (eGetItemLoc)iValue1, (eBattleMode)iMode, iValue2, iItem, 0, 0, 0, 0f, 0, 0f, 0, 0f, 0, 0f);
			break;
		case eChatType.CHAT_EVOLUTION:
			ChatData.RecvEvolution(iResult, lUserSeq, iDbIndex, strNick, iHero, iGrade);
			break;
		case eChatType.CHAT_AWAKEN:
			ChatData.RecvAwaken(iResult, lUserSeq, iDbIndex, strNick, iHero, iGrade, iLevel);
			break;
		case eChatType.CHAT_DEATHKNIGHT:
			ChatData.RecvDeathKnightMsg(iResult, lUserSeq, iDbIndex, strNick, iHero, iValue1);
			break;
		case eChatType.CHAT_BIGBOSS:
			ChatData.RecvBigBosssFind(iResult, lUserSeq, iDbIndex, strNick, iNumber);
			break;
		case eChatType.CHAT_GUILDRAID:
			// Guild raid kills name a guild, not a player, so the guild seq and name are passed
			// instead of the user fields.
			ChatData.RecvRaidBossKill(iResult, lGuildSeq, strGuild, iNumber);
			break;
		}
	}

	class ResMegaphone
	{
		public int level;
		public int crystal;
	}

	/// <summary>Tells every chatting player that this player found the big boss on that continent.</summary>
	public void SendSystem_BigBossFind(int iContinent)
	{
		// RecvSystem reads number back as the continent for CHAT_BIGBOSS.
		Singleton<NetWorkObject>.instance.SendChat(PacketCode.TCP_PROTOCOL_CHAT_SYSTEM, new System.Text.Json.Nodes.JsonObject
		{
			[packet_string.type] = (int)eChatType.CHAT_BIGBOSS,
			[packet_string.number] = iContinent,
		});
	}
}
