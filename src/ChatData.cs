/*
 * Keeps two bounded histories of chat paragraphs, a general list capped at 30 and a shout list
 * capped at 10, and builds each paragraph's marked-up text from server results and local game
 * events. Each builder method resets a shared StringBuilder, appends rank marks, localized
 * templates and names wrapped in underline tags, then hands the text, a color and an optional
 * array of collider data to Add or AddShout. When a list is full, its oldest Paragraph object is
 * reused: ReleaseColliders clears that paragraph's collider data and returns it to a per-type
 * pool, and GetColliderDatas hands pooled objects out again before allocating new ones. All state
 * is static and the two builders are shared, so each builder call has to finish before the next
 * one starts.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public static class ChatData
{
	//---------------------------------------------------------------------------------------------------
	// variable
	private const int shoutHistory = 10;
	/// <summary>
	/// Size limit of mParagraphs; with 30 entries held, the 31st Add reuses the object at index 0
	/// instead of allocating.
	/// </summary>
	private const int paragraphHistory = 30;

	
	//---------------------------------------------------------------------------------------------------
	// variable
	public static BetterList<Paragraph> mParagraphs = new BetterList<Paragraph>();
	/// <summary>
	/// Shout history, filled only by AddShout when RecvShoutMessage gets bShout true.
	/// </summary>
	public static BetterList<Paragraph> mParagraphShout = new BetterList<Paragraph>();
	
	/// <summary>
	/// Tags wrapped around each name that is paired with a ChatColliderData entry, such as
	/// nicknames and item names.
	/// </summary>
	static string underLineL = "[u]";
	static string underLineR = "[/u]";
	
	/// <summary>
	/// Builder used by the public message methods; each of them sets Length to 0 before appending
	/// and again after calling Add.
	/// </summary>
	static System.Text.StringBuilder sb = new System.Text.StringBuilder();
	/// <summary>
	/// Second builder used only inside MakeItemString, so item text can be built before sb is reset
	/// for the message.
	/// </summary>
	static System.Text.StringBuilder sbSub = new System.Text.StringBuilder();
	
	//---------------------------------------------------------------------------------------------------
	private static Dictionary<ChatColliderData.eType, List<ChatColliderData>> OffCollderDatas = new Dictionary<ChatColliderData.eType, List<ChatColliderData>>();


	/// <summary>
	/// Releases colliders while the paragraphs are still reachable, then empties the pool, so every
	/// collider object is cleared and dropped rather than kept for reuse.
	/// </summary>
	public static void Clear()
	{
		for (int i = 0; i < mParagraphs.size; ++i)
			ReleaseColliders(mParagraphs[i]);
		for (int i = 0; i < mParagraphShout.size; ++i)
			ReleaseColliders(mParagraphShout[i]);

		OffCollderDatas.Clear();
		
		mParagraphs.Clear();
		mParagraphShout.Clear();
	}


	/// <summary>
	/// Returns the paragraph now at the end of mParagraphs; below 30 entries it allocates a new
	/// one, otherwise it reuses the oldest object after giving its colliders back to the pool.
	/// </summary>
	public static Paragraph Add(string text, ChatColliderData[] colDatas, string color = "")
	{
		Paragraph p = null;
		if (mParagraphs.size < paragraphHistory)
		{
			p = new Paragraph();
		}
		else
		{
			// Colliders are released before RemoveAt so the old collider array is pooled rather
			// than lost when text and colliderDatas are overwritten below.
			p = mParagraphs[0];
			ReleaseColliders(p);
			mParagraphs.RemoveAt(0);
		}

		p.text = text;
		p.colliderDatas = colDatas;
		p.color = color;
		mParagraphs.Add(p);
        return p;
	}

	/// <summary>
	/// Same recycling as Add, but on the shout list with its limit of 10; the two lists never share
	/// Paragraph objects.
	/// </summary>
	public static Paragraph AddShout(string text, ChatColliderData[] colDatas, string color = "")
	{
		Paragraph p = null;
		if (mParagraphShout.size < shoutHistory)
		{
			p = new Paragraph();
		}
		else
		{
			p = mParagraphShout[0];
			ReleaseColliders(p);
			mParagraphShout.RemoveAt(0);
		}

		p.text = text;
		p.colliderDatas = colDatas;
		p.color = color;
		mParagraphShout.Add(p);
        return p;
    }


	/// <summary>
	/// Returns a collider for the requested type: the type is mapped to its bucket, the first
	/// pooled object is taken if there is one, otherwise a ChatColliderData is allocated for the
	/// NONE bucket or a ChatColliderData_Item for ITEM. Example: a HERO request maps to NONE; with
	/// that bucket empty a new ChatColliderData is created and stamped HERO.
	/// </summary>
	static ChatColliderData GetColliderDatas(ChatColliderData.eType type)
	{
		ChatColliderData _returnInstance = null;

		ChatColliderData.eType _type;
		switch (type)
		{
			case ChatColliderData.eType.NONE:
			case ChatColliderData.eType.NICKNAME:
			case ChatColliderData.eType.HERO:
			case ChatColliderData.eType.GUILD:
			case ChatColliderData.eType.DEATHKNIGHT:
				_type = ChatColliderData.eType.NONE;
				break;
			default:
				_type = type;
				break;
		}

		// Creates the bucket on first use and also replaces a null entry, so the indexing below
		// cannot miss.
		if (!OffCollderDatas.ContainsKey(_type) || OffCollderDatas[_type] == null)
			OffCollderDatas[_type] = new List<ChatColliderData>();

		if (OffCollderDatas[_type].Count < 1)
		{
			switch (_type)
			{
				case ChatColliderData.eType.NONE:			_returnInstance = new ChatColliderData();			break;
				case ChatColliderData.eType.ITEM:			_returnInstance = new ChatColliderData_Item();		break;

			}
		}
		else
		{
			// Takes the front entry; any pooled object works since ReleaseColliders has already
			// cleared it.
			_returnInstance = OffCollderDatas[_type][0];
			OffCollderDatas[_type].RemoveAt(0);
			
		}

		// Stamps the requested type, not the bucket type, so an object from the NONE bucket comes
		// back as NICKNAME, HERO, GUILD or DEATHKNIGHT as asked.
		_returnInstance.type = type;
		
		return _returnInstance;
	}

	/// <summary>
	/// Returns each collider of the paragraph to the bucket that GetColliderDatas would draw it
	/// from, using the same type mapping. The dictionary is indexed directly, so the bucket must
	/// already exist; GetColliderDatas creates it when it hands a collider out.
	/// </summary>
	public static void ReleaseColliders(Paragraph ce)
	{
		if (ce.colliderDatas == null)
			return;

		for (int i = 0; i < ce.colliderDatas.Length; ++i)
		{
			switch (ce.colliderDatas[i].type)
			{
				case ChatColliderData.eType.NONE:
				case ChatColliderData.eType.NICKNAME:
				case ChatColliderData.eType.HERO:
				case ChatColliderData.eType.GUILD:
				case ChatColliderData.eType.DEATHKNIGHT:
					OffCollderDatas[ChatColliderData.eType.NONE].Add(ce.colliderDatas[i]);
					break;
				default:
					OffCollderDatas[ce.colliderDatas[i].type].Add(ce.colliderDatas[i]);
					break;
			}
			// Cleared after pooling so the next GetColliderDatas caller gets an object with no
			// leftover text or parameters.
			ce.colliderDatas[i].Clear();
		}
		// Nulling the array makes a second release of the same paragraph return early instead of
		// pooling the objects twice.
		ce.colliderDatas = null;
	
	}

	/// <summary>
	/// Drops all static state; after this, Add, AddShout, Clear and GetColliderDatas would
	/// dereference null fields, so it ends use of the chat data.
	/// </summary>
	public static void Release()
	{
		OffCollderDatas.Clear();
		OffCollderDatas = null;
		mParagraphs.Release();
		mParagraphs = null;
		mParagraphShout.Release();
		mParagraphShout = null;
	}

	// 자신 기본메세지
	public static Paragraph AddMyChat(string text, int arena_rank, int raid_rank)
	{
		// Own message: rank marks, space, own nickname with the localized suffix, colon, space,
		// text, then the closing color string. The own nickname is not underlined and gets no
		// collider.
		sb.Length = 0;
		sb.Append(Utility.Game.GetArenaMark_Chat(arena_rank));
		sb.Append(Utility.Game.GetRaidMark_Chat(raid_rank));
		sb.Append(Utility.Game.stringSpace);
		sb.Append(Singleton<AccountInfo>.instance.account.Nickname);
		sb.Append(Localization.Get(LocKeys.Chat_My));
		sb.Append(Utility.Game.stringColon);
		sb.Append(Utility.Game.stringSpace);
		sb.Append(text);
		sb.Append(Utility.Game.endColor);
		// Null colliders, so ReleaseColliders returns at once when this paragraph is recycled.
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.My);
		sb.Length = 0;
		return p;
	}
	// 타인 기본메세지
	public static Paragraph RecvOtherUser(int result, long user_seq, int db_index, int arena_rank, int raid_rank, string nickname, int language_type, string text)
	{
		// A nonzero result adds nothing and returns null, leaving the history unchanged.
		if (result != 0) 
			return null;

		sb.Length = 0;
		sb.Append(Utility.Game.GetArenaMark_Chat(arena_rank));
		sb.Append(Utility.Game.GetRaidMark_Chat(raid_rank));
		sb.Append(Utility.Game.stringSpace);

		// The underlined nickname is paired with collider cs[0], which carries the same nickname,
		// user_seq and db_index.
		sb.Append(underLineL);
		sb.Append(nickname);
		sb.Append(underLineR);
		sb.Append(Utility.Game.stringColon);
		sb.Append(Utility.Game.stringSpace);
		sb.Append(text);
		// One-element array; the NICKNAME collider is drawn from the NONE bucket.
		ChatColliderData[] cs = new ChatColliderData[1];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		// The array now belongs to the paragraph and returns to the pool when Add or AddShout
		// recycles it.
		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Other);
		sb.Length = 0;

		return p;
	}

	// 자신 길드메세지
	public static Paragraph AddMyGuildMessage(string text, int arena_rank, int raid_rank)
	{
		sb.Length = 0;
		sb.Append(Utility.Game.GetArenaMark_Chat(arena_rank));
		sb.Append(Utility.Game.GetRaidMark_Chat(raid_rank));
		sb.Append(Utility.Game.stringSpace);
		sb.Append(Localization.Get(LocKeys.Chat_Guild));
		sb.Append(Singleton<AccountInfo>.instance.account.Nickname);
		sb.Append(Localization.Get(LocKeys.Chat_My));
		sb.Append(Utility.Game.stringColon);
		sb.Append(Utility.Game.stringSpace);
		sb.Append(text);
		sb.Append(Utility.Game.endColor);
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Guild);
		sb.Length = 0;
		return p;
	}

	// 타인 길드메세지
	public static Paragraph RecvGuildMessage(int result, long user_seq, int db_index, int arena_rank, int raid_rank, string nickname, int language_type, string text)
	{
		// Same layout as RecvOtherUser with the localized guild prefix before the nickname, the
		// closing color string and the guild color.
		if (result != 0)
			return null;

		sb.Length = 0;
		sb.Append(Utility.Game.GetArenaMark_Chat(arena_rank));
		sb.Append(Utility.Game.GetRaidMark_Chat(raid_rank));
		sb.Append(Utility.Game.stringSpace);
		sb.Append(Localization.Get(LocKeys.Chat_Guild));

		sb.Append(underLineL);
		sb.Append(nickname);
		sb.Append(underLineR);
		sb.Append(Utility.Game.stringColon);
		sb.Append(Utility.Game.stringSpace);
		sb.Append(text);
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[1];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;
		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Guild);
		sb.Length = 0;
		return p;
	}

	// 귓속말
	public static Paragraph RecvWhisperMessage(int result, long user_seq, int db_index, int arena_rank, int raid_rank, string send_nickname, string target_nickname, int language_type, string text)
	{
        // Unlike the other receivers, a nonzero result still adds a paragraph: a whisper-failed
        // notice. A whisper whose user_seq matches the local user shows the target nickname with
        // no collider, and any other whisper shows the underlined sender with a NICKNAME collider.
        Paragraph p = null;

		sb.Length = 0;
		sb.Append(Utility.Game.GetArenaMark_Chat(arena_rank));
		sb.Append(Utility.Game.GetRaidMark_Chat(raid_rank));
		sb.Append(Utility.Game.stringSpace);
		sb.Append(Localization.Get(LocKeys.Chat_Whisper));
		if (result != 0)
		{	// 실패
			sb.Append(Utility.Game.stringColon);
			sb.Append(Utility.Game.stringSpace);
			sb.Append(Localization.Get(LocKeys.Chat_WhisperFailed));
			sb.Append(Utility.Game.endColor);
            p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Whisper);
            sb.Length = 0;
		}
		else if (user_seq == Singleton<NetWorkObject>.instance.m_UserSeq)
		{	// 이건 내가 보낸 귓속말
			sb.Append(target_nickname);
			sb.Append(Localization.Get(LocKeys.Chat_WhisperTarget));
			sb.Append(Utility.Game.stringColon);
			sb.Append(Utility.Game.stringSpace);
			sb.Append(text);
			sb.Append(Utility.Game.endColor);
            p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Whisper);
            sb.Length = 0;
		}
		else
		{
			sb.Append(underLineL);
			sb.Append(send_nickname);
			sb.Append(underLineR);
			sb.Append(Utility.Game.stringColon);
			sb.Append(Utility.Game.stringSpace);
			sb.Append(text);
			sb.Append(Utility.Game.endColor);
			ChatColliderData[] cs = new ChatColliderData[1];
			cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
			cs[0].text = send_nickname;
			cs[0].param_1 = user_seq;
			cs[0].param_2 = db_index;
            p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Whisper);
            sb.Length = 0;
        }
        return p;

	}

	// 전체 공지, 외치기
	public static Paragraph RecvShoutMessage(int result, long user_seq, int db_index, int arena_rank, int raid_rank, string nickname, int language_type, string text, bool bShout)
	{
		// bShout chooses the history: true puts the paragraph in the 10-entry shout list, false in
		// the 30-entry general list; both use the shout color.
		if (result != 0)
			return null;

		sb.Length = 0;
		sb.Append(Utility.Game.GetArenaMark_Chat(arena_rank));
		sb.Append(Utility.Game.GetRaidMark_Chat(raid_rank));
		sb.Append(Utility.Game.stringSpace);
		sb.Append(underLineL);
		sb.Append(nickname);
		sb.Append(underLineR);
		sb.Append(Utility.Game.stringColon);
		sb.Append(Utility.Game.stringSpace);
		sb.Append(text);
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[1];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;
		Paragraph p = null;
		if (bShout)
			p = AddShout(sb.ToString(), cs, UIChatWindow.ColorTable.Shout);
		else
			p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Shout);
		sb.Length = 0;
		return p;
    }

    // 채널 입장 
    public static Paragraph RecvChannelEnter(int result, int enterChannel)
    {
		// A result of -2 adds nothing. Any other nonzero result, or a channel number of 0 or less,
		// adds an error notice: ERROR_ChatNotEnterChannel gets its own message and every other
		// case reports ERROR_ChatNotFindChannel. Example: result 0 with enterChannel 0 reports
		// ChatNotFindChannel, while result 0 with enterChannel 3 formats the channel template with
		// 3.
		if (result == -2)
		{
			return null;
		}

		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_Notice));
		if (result != 0 || enterChannel <= 0)
        {
            ErrorCode channelEnteredResult = (ErrorCode)result;
            if (channelEnteredResult == ErrorCode.ERROR_ChatNotEnterChannel)
            {
                sb.AppendFormat(NetWork_Base.GetNetErrorMessage(channelEnteredResult));
            }
            else
            {
                sb.AppendFormat(NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_ChatNotFindChannel));
            }
        }
        else
        {
            sb.AppendFormat(Localization.Get(LocKeys.Chat_Channel), enterChannel);
        }
		sb.Append(Utility.Game.endColor);
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Notice);
		sb.Length = 0;
		return p;
	}

	// 길드 레이드 알림
	public static Paragraph AddGuildRaidRemain(int Hour, bool IsRemainStart)
	{
		// Hour fills either the start template or the end template, chosen by IsRemainStart.
		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_Notice));
		if (IsRemainStart)
			sb.AppendFormat(Localization.Get(LocKeys.Chat_GuildRaidStartT), Hour);
		else
			sb.AppendFormat(Localization.Get(LocKeys.Chat_GuildRaidEndT), Hour);
		sb.Append(Utility.Game.endColor);
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Notice);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// Fixed notice text with no parameters and no colliders.
	/// </summary>
	public static Paragraph AddGuildRaidStart()
	{
		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_Notice));

		sb.Append(Localization.Get(LocKeys.Chat_GuildRaidStart));
		sb.Append(Utility.Game.endColor);
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Notice);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// Fixed notice text with no parameters and no colliders.
	/// </summary>
	public static Paragraph AddGuildRaidEnd()
	{
		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_Notice));

		sb.Append(Localization.Get(LocKeys.Chat_GuildRaidEnd));
		sb.Append(Utility.Game.endColor);
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Notice);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// str is appended as given between the notice prefix and the closing color string, with no
	/// formatting.
	/// </summary>
	public static Paragraph AddTreasureDungeionReset(string str)
	{
		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_Notice));
		sb.Append(str);
		sb.Append(Utility.Game.endColor);
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.Notice);
		sb.Length = 0;
		return p;
	}

	// 길드 레이드 보스 킬
	public static Paragraph RecvRaidBossKill(int result, long guild_seq, string guildname, int kill_count)
	{
		// The guild name gets a GUILD collider holding guild_seq; param_2 is left as the pooled
		// object was cleared.
		if (result != 0)
			return null;

		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_Notice));
		sb.AppendFormat(Localization.Get(LocKeys.Chat_GuildRaidKill), guildname, kill_count);
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[1];
		cs[0] = GetColliderDatas(ChatColliderData.eType.GUILD);
		cs[0].text = guildname;
		cs[0].param_1 = guild_seq;
		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Notice);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// An empty result from MakeItemString means the hero could not be resolved, and then no
	/// paragraph is added. Otherwise the paragraph gets two colliders, the summoner's nickname and
	/// the hero with its index.
	/// </summary>
	public static Paragraph RecvSummon(int result, long user_seq, int db_index, string nickname, int hero_index)
	{
		if (result != 0)
			return null;

		string itemMessage = MakeItemString(ResItem.eType.Hero, hero_index);
		if (string.IsNullOrEmpty(itemMessage))
			return null;

		sb.Length = 0;
		sb.AppendFormat(Localization.Get(LocKeys.Chat_Summon), nickname, itemMessage);
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[2];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		cs[1] = GetColliderDatas(ChatColliderData.eType.HERO);
		cs[1].text = itemMessage;
		cs[1].param_1 = hero_index;

		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Summon);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// Passing ResItem.eType.None makes MakeItemString look the item up and use its real type, and
	/// it returns empty unless that type is Hero or Item. So past this check MakeItemCollider
	/// yields a HERO or ITEM collider and one of the branches below fills cs[1]. The location word
	/// is the name of battleLoc for battle drops and of getItemLoc otherwise, each used as a
	/// localization key.
	/// </summary>
	public static Paragraph RecvTakeItem(int result, long user_seq, int db_index, string nickname, eGetItemLoc getItemLoc, eBattleMode battleLoc, int value01, 
		int item_index, int enchant, int mainOp, int bonusOption01, float bonusValue01, int bonusOption02, float bonusValue02,
		int bonusOption03, float bonusValue03, int bonusOption04, float bonusValue04)
	{
		if (result != 0)
			return null;

		string itemMessage = MakeItemString(ResItem.eType.None, item_index);
		if (string.IsNullOrEmpty(itemMessage))
			return null;

		sb.Length = 0;
		switch (getItemLoc)
		{
			case eGetItemLoc.Battle:
				sb.AppendFormat(Localization.Get(LocKeys.Chat_TakeItem), nickname, Localization.Get(battleLoc.ToString()), itemMessage);
				break;
			default:
				sb.AppendFormat(Localization.Get(LocKeys.Chat_TakeItem), nickname, Localization.Get(getItemLoc.ToString()), itemMessage);
				break;
		}
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[2];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		ChatColliderData cd = MakeItemCollider(item_index);
		if (cd.type == ChatColliderData.eType.HERO)
		{
			cd.text = itemMessage;
			cd.param_1 = item_index;
			cd.param_2 = value01;

			cs[1] = cd;
		}
		else if (cd.type == ChatColliderData.eType.ITEM)
		{
			// The cast holds because ITEM colliders are allocated as ChatColliderData_Item and
			// ReleaseColliders returns ITEM-typed objects only to the ITEM bucket.
			ChatColliderData_Item cdi = (ChatColliderData_Item)cd;
			cdi.text = itemMessage;
			cdi.param_1 = item_index;
			cdi.param_2 = value01;

			cdi.enchant = enchant;
			cdi.mainOp = mainOp;

			cdi.bonusOption01 = bonusOption01;
			cdi.bonusValue01 = bonusValue01;
			cdi.bonusOption02 = bonusOption02;
			cdi.bonusValue02 = bonusValue02;
			cdi.bonusOption03 = bonusOption03;
			cdi.bonusValue03 = bonusValue03;
			cdi.bonusOption04 = bonusOption04;
			cdi.bonusValue04 = bonusValue04;

			cs[1] = cdi;
		}

		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Summon);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// The given grade overrides the creature's own grade in the star text and is also stored in
	/// param_2.
	/// </summary>
	public static Paragraph RecvEvolution(int result, long user_seq, int db_index, string nickname, int hero_index, int grade)
	{
		if (result != 0)
			return null;

		string itemMessage = MakeItemString(ResItem.eType.Hero, hero_index, grade);
		if (string.IsNullOrEmpty(itemMessage))
			return null;

		sb.Length = 0;
		sb.AppendFormat(Localization.Get(LocKeys.Chat_Evolution), nickname, itemMessage);
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[2];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		cs[1] = GetColliderDatas(ChatColliderData.eType.HERO);
		cs[1].text = itemMessage;
		cs[1].param_1 = hero_index;
		cs[1].param_2 = grade;

		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Summon);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// Adds HeroInfo.GetHeroAwake of the hero as a third template argument; level goes to param_3
	/// of the hero collider.
	/// </summary>
	public static Paragraph RecvAwaken(int result, long user_seq, int db_index, string nickname, int hero_index, int grade, int level)
	{
		if (result != 0)
			return null;

		string itemMessage = MakeItemString(ResItem.eType.Hero, hero_index, grade);
		if (string.IsNullOrEmpty(itemMessage))
			return null;

		sb.Length = 0;
		sb.AppendFormat(Localization.Get(LocKeys.Chat_Awaken), nickname, itemMessage, HeroInfo.GetHeroAwake(hero_index));
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[2];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		cs[1] = GetColliderDatas(ChatColliderData.eType.HERO);
		cs[1].text = itemMessage;
		cs[1].param_1 = hero_index;
		cs[1].param_2 = grade;
		cs[1].param_3 = level;

		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Summon);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// spell_index is passed to MakeItemString, which puts the spell option's name before the item
	/// name when that option exists; the collider keeps spell_index in param_2 and the float value
	/// in spellValue.
	/// </summary>
	public static Paragraph RecvEnchant(int result, long user_seq, int db_index, string nickname, int spell_index, float spell_value, int item_index, int enchant,
		int mainOp, int bonusOption01, float bonusValue01, int bonusOption02, float bonusValue02,
		int bonusOption03, float bonusValue03, int bonusOption04, float bonusValue04)
	{
		if (result != 0)
			return null;

		string itemMessage = MakeItemString(ResItem.eType.Item, item_index, 0, spell_index);
		if (string.IsNullOrEmpty(itemMessage))
			return null;

		sb.Length = 0;
		sb.AppendFormat(Localization.Get(LocKeys.Chat_Enchant), nickname, itemMessage, enchant);
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[2];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		ChatColliderData_Item cdi = (ChatColliderData_Item)GetColliderDatas(ChatColliderData.eType.ITEM);
		cdi.text = itemMessage;
		cdi.param_1 = item_index;
		cdi.param_2 = spell_index;
		cdi.spellValue = spell_value;
		cdi.enchant = enchant;

		cdi.mainOp = mainOp;
		cdi.bonusOption01 = bonusOption01;
		cdi.bonusValue01 = bonusValue01;
		cdi.bonusOption02 = bonusOption02;
		cdi.bonusValue02 = bonusValue02;
		cdi.bonusOption03 = bonusOption03;
		cdi.bonusValue03 = bonusValue03;
		cdi.bonusOption04 = bonusOption04;
		cdi.bonusValue04 = bonusValue04;

		cs[1] = cdi;

		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Summon);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// Fills the collider exactly as RecvEnchant does; the text shows the spell option's grade, or
	/// "Unknown" when no option is found.
	/// </summary>
	public static Paragraph RecvSpell(int result, long user_seq, int db_index, string nickname, int spell_index, float spell_value, int item_index, int enchant,
		int mainOp, int bonusOption01, float bonusValue01, int bonusOption02, float bonusValue02,
		int bonusOption03, float bonusValue03, int bonusOption04, float bonusValue04)
	{
		if (result != 0)
			return null;

		string itemMessage = MakeItemString(ResItem.eType.Item, item_index, 0, spell_index);
		if (string.IsNullOrEmpty(itemMessage))
			return null;


		ResSpellOption resSpellOption = Singleton<ResourceManager>.instance.GetResSpellOption(spell_index);
		sb.Length = 0;
		sb.AppendFormat(Localization.Get(LocKeys.Chat_Spells), nickname, itemMessage, (resSpellOption != null) ? resSpellOption.Grade.ToString() : "Unknown");
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[2];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		ChatColliderData_Item cdi = (ChatColliderData_Item)GetColliderDatas(ChatColliderData.eType.ITEM);
		cdi.text = itemMessage;
		cdi.param_1 = item_index;
		cdi.param_2 = spell_index;
		cdi.spellValue = spell_value;
		cdi.enchant = enchant;
		cdi.mainOp = mainOp;
		cdi.bonusOption01 = bonusOption01;
		cdi.bonusValue01 = bonusValue01;
		cdi.bonusOption02 = bonusOption02;
		cdi.bonusValue02 = bonusValue02;
		cdi.bonusOption03 = bonusOption03;
		cdi.bonusValue03 = bonusValue03;
		cdi.bonusOption04 = bonusOption04;
		cdi.bonusValue04 = bonusValue04;

		cs[1] = cdi;

		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Summon);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// A notice carrying the finder's nickname collider; bigBossArea is only formatted into the
	/// text.
	/// </summary>
	public static Paragraph RecvBigBosssFind(int result, long user_seq, int db_index, string nickname, int bigBossArea)
	{
		if (result != 0)
			return null;

		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_Notice));
		sb.AppendFormat(Localization.Get(LocKeys.Chat_BigBossFind), nickname, bigBossArea);
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[1];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;
		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Notice);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// Server notice text with its own prefix and color and no colliders.
	/// </summary>
	public static Paragraph RecvRealTimeNoticeAck(int result, string text)
	{
		if (result != 0)
			return null;

		sb.Length = 0;
		sb.Append(Localization.Get(LocKeys.Chat_RealtimeNotice));
		sb.Append(text);
		sb.Append(Utility.Game.endColor);
		Paragraph p = Add(sb.ToString(), null, UIChatWindow.ColorTable.RealtimeNotice);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// The hero text always uses grade 6. msg_type 1 selects the first template and collider level
	/// 1. Any other value selects the second template, which shows HeroDeathKnightMaxLevel minus
	/// one, while the collider stores the maximum itself; with a maximum of 10, the text shows 9
	/// and param_2 is 10.
	/// </summary>
	public static Paragraph RecvDeathKnightMsg(int result, long user_seq, int db_index, string nickname, int hero_index, int msg_type)
	{
		if (result != 0)
			return null;

		string itemMessage = MakeItemString(ResItem.eType.Hero, hero_index, 6);
		if (string.IsNullOrEmpty(itemMessage))
			return null;

		sb.Length = 0;
		int level = 1;
		switch (msg_type)
		{
            case 1:
                {
					sb.AppendFormat(Localization.Get(LocKeys.Chat_DeathKnight1), nickname, itemMessage);
				}
				break;
            default:
                {
					level = Utility.Game.HeroDeathKnightMaxLevel;
					sb.AppendFormat(Localization.Get(LocKeys.Chat_DeathKnight2), nickname, itemMessage, Utility.Game.HeroDeathKnightMaxLevel - 1);
				}
				break;
		}
		sb.Append(Utility.Game.endColor);
		ChatColliderData[] cs = new ChatColliderData[2];
		cs[0] = GetColliderDatas(ChatColliderData.eType.NICKNAME);
		cs[0].text = nickname;
		cs[0].param_1 = user_seq;
		cs[0].param_2 = db_index;

		// DEATHKNIGHT shares the NONE bucket with nicknames, so it needs no separate pool.
		cs[1] = GetColliderDatas(ChatColliderData.eType.DEATHKNIGHT);
		cs[1].text = itemMessage;
		cs[1].param_1 = hero_index;
		cs[1].param_2 = level;
		cs[1].param_3 = Utility.Game.HeroMaxLevel[5];

		Paragraph p = Add(sb.ToString(), cs, UIChatWindow.ColorTable.Summon);
		sb.Length = 0;
		return p;
	}

	/// <summary>
	/// Builds the underlined item or hero label, or returns an empty string, which callers treat as
	/// failure. None is resolved through the item table; a missing item or an exception from that
	/// lookup gives empty. Hero labels come from the creature table, where an exception gives empty
	/// but a missing creature gives "Unknown" with grade 0. Example: name Knight with grade 5
	/// produces the hero color, "[u]Knight ☆x5[/u]", the closing color string, a space and the
	/// localized hero word.
	/// </summary>
	static string MakeItemString(ResItem.eType type, int item_index, int grade = 0, int spell_index = 0)
	{
		string name = string.Empty;
		string target = string.Empty;

		if (type == ResItem.eType.None)
		{
			ResItem r = null;
			try { r = Singleton<ResourceManager>.instance.GetResItem(item_index); }
			catch (Exception) { r = null; }

			if (r == null)
				return string.Empty;

			type = r.Type;
		}
		if (type == ResItem.eType.Hero)
		{
			ResCreature r = null;
			try { r = Singleton<ResourceManager>.instance.GetResCreature(item_index); }
			catch (Exception) { return string.Empty; }
			if (r != null)
			{
				name = r.Name;
				// A grade argument of 0 means the creature's own grade is used; callers pass a
				// positive grade to override it.
				grade = (grade > 0) ? grade : r.Grade;
			}
			else
			{
				name = "Unknown";
				grade = 0;
			}
			target = Localization.Get(LocKeys.Hero);
		}
		else if (type == ResItem.eType.Item)
		{
			ResItem item = Singleton<ResourceManager>.instance.GetResItem(item_index);
			ResSpellOption spellOption = Singleton<ResourceManager>.instance.GetResSpellOption(spell_index);
			if (spellOption != null)
			{
				// Spell-prefixed name: option name, space, item name, with "Unknown" standing in
				// for a missing item.
				sbSub.Length = 0;
				sbSub.Append(spellOption.Name);
				sbSub.Append(Utility.Game.stringSpace);
				sbSub.Append(item != null ? item.Name : "Unknown");
				name = sbSub.ToString();
				sbSub.Length = 0;
			}
			else
				name = item != null ? item.Name : "Unknown";

			// Same rule as for heroes: a positive grade argument wins, otherwise the grade comes
			// from EquipmentInfo.
			grade = (grade > 0) ? grade : EquipmentInfo.GetItemGrade(item_index);
			target = Localization.Get(LocKeys.Item);
		}
		else
		{
			return string.Empty;
		}
			
		// Every successful path ends here, so hero and item labels share one layout and differ
		// only in name, grade and the trailing localized word.
		sbSub.Length = 0;
		sbSub.Append(UIChatWindow.ColorTable.Hero);
		sbSub.Append(underLineL);
		sbSub.Append(name);
		sbSub.Append(Utility.Game.stringSpace);
		sbSub.Append("☆x");
		sbSub.Append(grade.ToString());
		sbSub.Append(underLineR);
		sbSub.Append(Utility.Game.endColor);
		sbSub.Append(Utility.Game.stringSpace);
		sbSub.Append(target);
		return sbSub.ToString();
	}

	/// <summary>
	/// Draws a HERO collider for hero entries and an ITEM collider for item entries from the pool
	/// and returns null for any other type; RecvTakeItem calls it only after MakeItemString has
	/// succeeded, which rules out other types.
	/// </summary>
	static ChatColliderData MakeItemCollider(int item_index)
	{
		ChatColliderData cc = null;
		ResItem item = Singleton<ResourceManager>.instance.GetResItem(item_index);
		if (item.Type == ResItem.eType.Hero)
		{
			cc = GetColliderDatas(ChatColliderData.eType.HERO);
		}
		else if (item.Type == ResItem.eType.Item)
		{
			cc = GetColliderDatas(ChatColliderData.eType.ITEM);
		}
		return cc;
	}

	/// <summary>
	/// One chat line: the marked-up text, its color string and the collider data for its clickable
	/// names; lines and uiColliders are not set anywhere in this class.
	/// </summary>
	public class Paragraph
	{
		public string color;
		public string text;
		public string[] lines;
		public ChatColliderData[] colliderDatas;
		public UIChatCollider[] uiColliders;
	}
}
