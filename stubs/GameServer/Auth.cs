// The plain stand-in for the game's server: account auth (read by NetWork_AuthCheck.Recv).
using System.Text.Json.Nodes;

namespace GameServer
{
	static class AuthHandlers
	{
		/// <summary>Logs the device or platform seq in and lists this server as the only world.</summary>
		[Packet(Codes.WEB_PROTOCOL_ACCOUNT_AUTH)]
		static JsonObject Auth(Session s, JsonObject req)
		{
			string strPlatformSeq = req.Str(Keys.platform_seq);
			string strDeviceId = req.Str(Keys.device_unique_id);
			if (strDeviceId == "")
				strDeviceId = req.Str(Keys.device_id);
			if (strDeviceId == "")
				return Reply.Error(Codes.ERROR_Platforms_factor_error);

			Account a = s.server.accounts.Login(strPlatformSeq, strDeviceId);
			s.Bind(a);

			JsonObject reply = Reply.Ok();
			reply[Keys.auth_seq] = a.lAuthSeq;
			reply[Keys.platform_seq] = a.strPlatformSeq;
			reply[Keys.login_token] = a.strToken;
			reply[Keys.user_seq] = a.iUserSeq;
			reply[Keys.policy] = new JsonObject { [Keys.policy_ip] = "127.0.0.1", [Keys.policy_port] = s.server.Port };
			reply[Keys.svr_info] = new JsonArray(new JsonObject
			{
				[Keys.world_index] = 1,
				[Keys.world_name] = "Local",
				[Keys.web_url] = "",
				[Keys.tcp_url] = "127.0.0.1",
				[Keys.tcp_port] = s.server.Port,
				[Keys.is_exist] = 1,
				[Keys.db_index] = 1,
				[Keys.user_seq] = a.iUserSeq,
			});
			return reply;
		}
	}
}
