using System;

/// <summary>
/// Asks for the account's lobby data: nickname, level, gold, new mail, guild, whether the arena cup shows,
/// and the server's clock.
/// </summary>
public class NetWork_MainLobbyCall : NetWork_Base
{
	public NetWork_MainLobbyCall()
	{
		packet_code = PacketCode.COMM_PROTOCOL_MAINLOBBY_CALL;
	}

	public void Send(int iType)
	{
		packet.Add(packet_string.type, iType);
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject Root = JSONObject.Create(Packet);
		int iResult = 0;
		Root.GetField(ref iResult, packet_string.result);
		if (iResult != (int)ErrorCode.SUCCESS)
		{
			ErrorResult((ErrorCode)iResult);
			return;
		}

		AccountInfo info = Singleton<AccountInfo>.instance;
		Root.GetField(ref info.account.Nickname, packet_string.nickname);
		Root.GetField(ref info.account.Level, packet_string.level);
		Root.GetField(ref info.account.Exp, packet_string.exp);
		Root.GetField(ref info.account.Gold, packet_string.gold);
		Root.GetField(ref info.iNewMessageCount, packet_string.new_message);
		Root.GetField(ref info.guild.uid, packet_string.guild_seq);
		Root.GetField(ref info.guild.name, packet_string.guild_name);
		int iArenaCup = 0;
		Root.GetField(ref iArenaCup, packet_string.winnerscup);
		info.IsShowArenaCup = iArenaCup == 1;
		string strTime = string.Empty;
		DateTime dtServer;
		if (Root.GetField(ref strTime, packet_string.time) && DateTime.TryParse(strTime, out dtServer))
			AccountInfo.ServerTime = dtServer;

		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
