/*
 * Send asks with a language value, and Recv rebuilds the ad manager's listAdScreen from the reply.
 * On a failing result the list is not touched. On success it is cleared first, so a reply without
 * splash entries leaves it empty.
 */
using System.Collections.Generic;

/// <summary>
/// Asks for the splash (loading-screen ad) list in the player's language and hands it to the ad manager.
/// </summary>
public class Network_Splash_Info : NetWork_Base
{
	public Network_Splash_Info()
	{
		packet_code = PacketCode.COMM_PROTOCOL_SPLASH_INFO;
	}

	public void Send(int language)
	{
		packet.Add(packet_string.lang_type, language);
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

		List<LoadingScreenAd.LoadingScreenAdManager.AdScreen> list = LoadingScreenAd.LoadingScreenAdManager.instance.listAdScreen;
		list.Clear();
		JSONObject jsonSplash = Root.GetField(packet_string.splash_info);
		for (int i = 0; jsonSplash != null && i < jsonSplash.Count; ++i)
		{
			LoadingScreenAd.LoadingScreenAdManager.AdScreen ad = new LoadingScreenAd.LoadingScreenAdManager.AdScreen();
			int iMode = 0;
			jsonSplash[i].GetField(ref ad.url, packet_string.url);
			jsonSplash[i].GetField(ref iMode, packet_string.mode_type);
			// The number is cast to eBattleMode without a range check.
			ad.mode = (eBattleMode)iMode;
			// Entries with an empty or missing URL are not added.
			if (!string.IsNullOrEmpty(ad.url))
				list.Add(ad);
		}

		if (netCallback != null)
			netCallback((ErrorCode)iResult);
		ClearData();
	}
}
