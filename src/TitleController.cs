using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Title scene, the game's start: guest login through the auth request, the first listed server
/// picked and connected, then on to the Loading scene and from there to the lobby.
/// </summary>
public class TitleController : MonoBehaviour
{
	NetWork_AuthCheck authPacket;

	void Start()
	{
		packet_string.InitString();
		AlarmManager.instance.WakeUp();
		authPacket = (NetWork_AuthCheck)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH, OnAuth, 0f);
		authPacket.Send(AuthLinkInfo.EType.GUEST, AuthLinkInfo.GetPlatformSequence(), string.Empty, string.Empty);
	}

	void OnAuth(ErrorCode code)
	{
		if (code != ErrorCode.SUCCESS)
		{
			Debug.Log("login failed: " + code);
			return;
		}
		foreach (NetWork_AuthCheck.SServer server in authPacket.servers)
			Debug.Log(string.Format("server {0} {1} {2}:{3}", server.WorldIndex, server.WorldName, server.TcpURL, server.TcpPort));

		authPacket.iSelectServer = 0;
		NetWork_AuthCheck.SServer selected = authPacket.GetSelectServerInfo();
		if (selected == null)
			return;
		NetWorkObject net = Singleton<NetWorkObject>.instance;
		net.m_UserSeq = selected.UserSeq;
		if (!net.IsConnectedTo(selected.TcpURL, selected.TcpPort))
			net.Connect(selected.TcpURL, selected.TcpPort);
		Debug.Log(string.Format("logged in as user {0} on {1}", net.m_UserSeq, selected.WorldName));
		AppTrackingManager.instance.OnEvent_Login(net.m_UserSeq.ToString());

		LoadingController.SetLoadSceneInfo(null);
		SceneManager.LoadScene(LoadingController.LoadingScene);
	}
}
