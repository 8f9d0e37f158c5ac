/// <summary>
/// Loads the account's data from the server before a scene starts (the lobby call carries it).
/// </summary>
public static class AccountDataController
{
	/// <summary>cb gets true when the data came, false when the server answered an error.</summary>
	public static void RequestAccountData(ResultDelegate cb)
	{
		NetWork_MainLobbyCall call = (NetWork_MainLobbyCall)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_MAINLOBBY_CALL, code => cb(code == ErrorCode.SUCCESS), 0f);
		call.Send(0);
	}
}
