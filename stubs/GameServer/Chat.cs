// The plain stand-in for the game's server: chat channels, lines, whispers, shouts and notices; megaphone, friend request, Kakao group invite.
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;

namespace GameServer
{
	static class ChatHandlers
	{
		const int TCP_PROTOCOL_CHAT_ENTER_CHANNEL = 1004, TCP_PROTOCOL_CHAT_NORMAL = 1005, TCP_PROTOCOL_CHAT_GUILD = 1006,
			TCP_PROTOCOL_CHAT_WHISPER = 1007, TCP_PROTOCOL_CHAT_WORLD = 1008, TCP_PROTOCOL_CHAT_SYSTEM = 1009;
		const int COMM_PROTOCOL_REQUEST_FRIEND = 5070, COMM_PROTOCOL_KAKAO_GROUP_INVITE = 5133, COMM_PROTOCOL_CONFORM_MEGAPHONE = 5141;

		const int ERROR_No_user_information = 1, ERROR_not_guild_member = 73, ERROR_Not_Enough_Crystal = 111,
			ERROR_My_Friend_Count_Already_Max = 134, ERROR_Already_Exist_Friend_Request_List = 138, ERROR_Already_Exist_My_Friend_List = 139,
			ERROR_ChatNotFindChannel = 200, ERROR_ChatNotEnterChannel = 201, ERROR_ChatNotFindUser = 203, ERROR_Chat_Size = 313,
			ERROR_NOT_ENOUGH_ACCOUNT_LEVEL = 317, ERROR_KAKAO_GROUP_INVITE_COOLTIME = 343;

		const string user_seq = "1", db_index = "2", result = "6", nickname = "9", guild_seq = "11", now_crystal = "42",
			target_user_seq = "120", target_user_db_index = "121", text = "215", type = "250", arena_rank = "321",
			rank = "235", send_nickname = "349", number = "374", lang_type = "448";

		/// <summary>The megaphone's level and crystal and the friend limit are the values of the client's Resources/Megaphone.json and Resources/FriendInfo.json.</summary>
		const int MaxChannel = 100, MegaphoneLevel = 5, MegaphoneCrystal = 10, MaxFriendMember = 30, MaxChatLength = 100;

		class ChatState { public int iChannel; public int iPaidShouts; }
		static readonly ConditionalWeakTable<Session, ChatState> s_State = new ConditionalWeakTable<Session, ChatState>();

		static ChatState State(Session s) { return s_State.GetValue(s, k => new ChatState()); }

		/// <summary>Channel 0 or less picks channel 1.</summary>
		[Packet(TCP_PROTOCOL_CHAT_ENTER_CHANNEL)]
		static JsonObject EnterChannel(Session s, JsonObject req)
		{
			int iChannel = req.Int(number);
			if (iChannel <= 0)
				iChannel = 1;
			if (iChannel > MaxChannel)
				return Reply.Error(ERROR_ChatNotFindChannel);
			State(s).iChannel = iChannel;
			JsonObject reply = Reply.Ok();
			reply[number] = iChannel;
			return reply;
		}

		/// <summary>The sender's line as every receiver gets it; null (with the error to send back) when it can't be sent.</summary>
		static JsonObject Line(Session s, JsonObject req, out JsonObject error)
		{
			error = null;
			if (State(s).iChannel <= 0)
				error = Reply.Error(ERROR_ChatNotEnterChannel);
			else if (req.Str(text).Length == 0 || req.Str(text).Length > MaxChatLength)
				error = Reply.Error(ERROR_Chat_Size);
			if (error != null)
				return null;
			JsonObject line = Reply.Ok();
			line[user_seq] = s.iUserSeq;
			line[db_index] = s.account.Int("db_index", 1);
			line[arena_rank] = s.account.Int("arena_rank");
			line[rank] = s.account.Int("raid_rank");
			line[nickname] = s.account.Str("nickname");
			line[lang_type] = req.Int(lang_type);
			line[text] = req.Str(text);
			return line;
		}

		[Packet(TCP_PROTOCOL_CHAT_NORMAL)]
		static JsonObject Normal(Session s, JsonObject req)
		{
			JsonObject error;
			JsonObject line = Line(s, req, out error);
			if (line == null)
				return error;
			int iChannel = State(s).iChannel;
			s.server.Broadcast(o => State(o).iChannel == iChannel, TCP_PROTOCOL_CHAT_NORMAL, line);
			return null;
		}

		[Packet(TCP_PROTOCOL_CHAT_GUILD)]
		static JsonObject Guild(Session s, JsonObject req)
		{
			if (s.account != null && s.account.Long("guild_seq") <= 0)
				return Reply.Error(ERROR_not_guild_member);
			JsonObject error;
			JsonObject line = Line(s, req, out error);
			if (line == null)
				return error;
			long lGuild = s.account.Long("guild_seq");
			s.server.Broadcast(o => o.account != null && o.account.Long("guild_seq") == lGuild && State(o).iChannel > 0, TCP_PROTOCOL_CHAT_GUILD, line);
			return null;
		}

		/// <summary>To the chatting users of that nickname and back to the sender.</summary>
		[Packet(TCP_PROTOCOL_CHAT_WHISPER)]
		static JsonObject Whisper(Session s, JsonObject req)
		{
			JsonObject error;
			JsonObject line = Line(s, req, out error);
			if (line == null)
				return error;
			string strTarget = req.Str(nickname);
			System.Func<Session, bool> isTarget = o => o.account != null && o != s && o.account.Str("nickname") == strTarget && State(o).iChannel > 0;
			bool bFound = false;
			foreach (Session o in s.server.Sessions())
				bFound |= isTarget(o);
			if (!bFound)
				return Reply.Error(ERROR_ChatNotFindUser);
			line[send_nickname] = s.account.Str("nickname");
			line[nickname] = strTarget;
			s.server.Broadcast(o => o == s || isTarget(o), TCP_PROTOCOL_CHAT_WHISPER, line);
			return null;
		}

		/// <summary>Takes the megaphone's crystal and lets one shout through.</summary>
		[Packet(COMM_PROTOCOL_CONFORM_MEGAPHONE)]
		static JsonObject ConformMegaphone(Session s, JsonObject req)
		{
			if (s.account.Int("level") < MegaphoneLevel)
				return Reply.Error(ERROR_NOT_ENOUGH_ACCOUNT_LEVEL);
			if (!s.account.Spend("crystal", MegaphoneCrystal))
				return Reply.Error(ERROR_Not_Enough_Crystal);
			State(s).iPaidShouts++;
			JsonObject reply = Reply.Ok();
			reply[now_crystal] = s.account.Long("crystal");
			return reply;
		}

		/// <summary>A paid shout, to every chatting user.</summary>
		[Packet(TCP_PROTOCOL_CHAT_WORLD)]
		static JsonObject World(Session s, JsonObject req)
		{
			JsonObject error;
			JsonObject line = Line(s, req, out error);
			if (line == null)
				return error;
			if (State(s).iPaidShouts <= 0)
				return Reply.Error(ERROR_Not_Enough_Crystal);
			State(s).iPaidShouts--;
			s.server.Broadcast(o => State(o).iChannel > 0, TCP_PROTOCOL_CHAT_WORLD, line);
			return null;
		}

		/// <summary>A system notice (its type and fields as sent) with the sender's seq and name, to every chatting user.</summary>
		[Packet(TCP_PROTOCOL_CHAT_SYSTEM)]
		static JsonObject SystemNotice(Session s, JsonObject req)
		{
			JsonObject notice = (JsonObject)req.DeepClone();
			notice[result] = 0;
			notice[user_seq] = s.iUserSeq;
			notice[db_index] = s.account.Int("db_index", 1);
			notice[nickname] = s.account.Str("nickname");
			s.server.Broadcast(o => State(o).iChannel > 0, TCP_PROTOCOL_CHAT_SYSTEM, notice);
			return null;
		}

		/// <summary>Puts the sender on the target's request list ("friend_requests"); the account's "friends" are seqs.</summary>
		[Packet(COMM_PROTOCOL_REQUEST_FRIEND)]
		static JsonObject RequestFriend(Session s, JsonObject req)
		{
			Account target = s.server.accounts.Find(req.Long(target_user_seq));
			if (target == null || target == s.account)
				return Reply.Error(ERROR_No_user_information);
			JsonArray friends = s.account.data.Arr("friends") ?? new JsonArray();
			foreach (JsonNode n in friends)
				if ((long)n == target.iUserSeq)
					return Reply.Error(ERROR_Already_Exist_My_Friend_List);
			if (friends.Count >= MaxFriendMember)
				return Reply.Error(ERROR_My_Friend_Count_Already_Max);
			JsonArray requests = target.data.Arr("friend_requests");
			if (requests == null)
				target.Set("friend_requests", requests = new JsonArray());
			foreach (JsonNode n in requests)
				if ((long)n == s.iUserSeq)
					return Reply.Error(ERROR_Already_Exist_Friend_Request_List);
			requests.Add(s.iUserSeq);
			return Reply.Ok();
		}

		/// <summary>A chat room gets one invite; the account keeps the invited rooms ("kakao_invited_chats").</summary>
		[Packet(COMM_PROTOCOL_KAKAO_GROUP_INVITE)]
		static JsonObject KakaoGroupInvite(Session s, JsonObject req)
		{
			JsonArray invited = s.account.data.Arr("kakao_invited_chats");
			if (invited == null)
				s.account.Set("kakao_invited_chats", invited = new JsonArray());
			foreach (JsonNode n in invited)
				if ((long)n == req.Long(number))
					return Reply.Error(ERROR_KAKAO_GROUP_INVITE_COOLTIME);
			invited.Add(req.Long(number));
			return Reply.Ok();
		}
	}
}
