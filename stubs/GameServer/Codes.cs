// The plain stand-in for the game's server: the numbers and keys it shares with the client.
namespace GameServer
{
	/// <summary>Values copied from the client's PacketCode and ErrorCode enums; each handler class declares the others it uses.</summary>
	public static class Codes
	{
		public const int WEB_PROTOCOL_ACCOUNT_AUTH = 3001;

		public const int SUCCESS = 0;
		/// <summary>Answered for an unknown packet code or a request the handler could not read.</summary>
		public const int ERROR_NOT_EXIST_PARAM = -1;
		public const int ERROR_No_user_information = 1;
		public const int ERROR_Platforms_factor_error = 4;
	}

	/// <summary>Wire keys: the values of the client's packet_string fields of the same names.</summary>
	public static class Keys
	{
		public const string user_seq = "1";
		public const string db_index = "2";
		public const string world_index = "3";
		public const string result = "6";
		public const string auth_seq = "10";
		public const string policy = "142";
		public const string policy_ip = "143";
		public const string policy_port = "269";
		public const string link_type = "166";
		public const string platform_seq = "167";
		public const string login_token = "168";
		public const string svr_info = "169";
		public const string world_name = "170";
		public const string web_url = "171";
		public const string tcp_url = "172";
		public const string tcp_port = "173";
		public const string is_exist = "174";
		public const string device_id = "627";
		public const string device_unique_id = "673";
	}
}
