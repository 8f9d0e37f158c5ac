/// <summary>
/// Loads the account's data from the server before a scene starts (the lobby call carries it).
/// </summary>
public static class AccountDataController
{
	/// <summary>The login token whose whole account the client holds.</summary>
	static string strLoadedToken;

	/// <summary>cb gets true when the data came, false when the server answered an error. The first load after a login asks for the whole account.</summary>
	public static void RequestAccountData(ResultDelegate cb)
	{
		string strToken = Singleton<NetWorkObject>.instance.m_Token;
		NetWork_MainLobbyCall call = (NetWork_MainLobbyCall)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_MAINLOBBY_CALL, code =>
		{
			if (code == ErrorCode.SUCCESS)
				strLoadedToken = strToken;
			cb(code == ErrorCode.SUCCESS);
		}, 0f);
		call.Send(strToken != strLoadedToken ? NetWork_MainLobbyCall.TypeWholeAccount : 0);
	}
}
