/*
 * Sends the account authentication request and turns its reply into login state and a list of game
 * servers. Send builds the packet from the given link and device data, and resets the server
 * selection. Recv stores the auth sequence, token, platform sequence and policy endpoint, then
 * rebuilds servers from the reply. iSelectServer indexes into that list, and GetSelectServerInfo
 * only returns an entry while the index is in range. Error codes go through HandlingError, which
 * clears stored account data for some codes and keeps certain codes from restarting or exiting the
 * game.
 */
using UnityEngine;
using System.Collections.Generic;

public class NetWork_AuthCheck : NetWork_Base
{
	/// <summary>
	/// One entry of the reply's server list, filled field by field in Recv; IsExist is true when
	/// the reply's is_exist value is above zero.
	/// </summary>
	public class SServer
	{
		public int WorldIndex;
		public int DBIndex;
		public string WorldName;
		public string WebURL;

		public string TcpURL;
		public int TcpPort;

		public long UserSeq;
		public bool IsExist;
	}
	/// <summary>
	/// Cleared and refilled on every successful Recv, in the order the reply lists servers, so an
	/// index chosen before a new auth reply may point to a different server.
	/// </summary>
	public System.Collections.Generic.List<SServer> servers = new System.Collections.Generic.List<SServer>();
	// 현재 서버 선택 유지 번호
	public int iSelectServer = -1;

	// 생성자
	public NetWork_AuthCheck()
	{		
		packet_code = PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH;		
	}

	public static readonly PacketCode packetCode = PacketCode.WEB_PROTOCOL_ACCOUNT_AUTH;
	
	/// <summary>
	/// 계정 계정 체크 패킷 보내기
	/// </summary>
	/// <param name="Link_Type">Link_ 타입</param>
	/// <param name="Platform_Seq">Platform_S 카카오 ID 즉 계정 넘버</param>
	/// <param name="AccessToken">Ac 토큰</param>
	/// <param name="Header">헤더</param>
	public void Send (AuthLinkInfo.EType Link_Type, string Platform_Seq, string AccessToken, string Header
		, string Ad_Id = "", string FacebookUserAppId = "", string Beta_Key = "", string Device_id = "", int authinfo_is_gsp = 0, string authinfo_accesscode = "", string authinfo_gcinfo = "")
	{		
		// 초기 서버를 선택해준다.
		iSelectServer = -1;

		// PC,IOS 나중 설치 회원에 한하여 Guest 로 변경함.
		if( authinfo_is_gsp == 0 && string.IsNullOrEmpty(Platform_Seq) == true )
			Link_Type = AuthLinkInfo.EType.GUEST;
		
		// The link type is taken after the guest switch above, so an empty Platform_Seq with
		// authinfo_is_gsp 0 always sends the GUEST value.
		int _LinkType = (int)Link_Type;
		if (Link_Type == AuthLinkInfo.EType.THI_GUEST)
		{
			// For THI_GUEST the caller's Platform_Seq is replaced; long.Parse throws if
			// GetThaiUserId does not return plain digits.
			Platform_Seq = AuthLinkInfo.GetThaiMembershipCode();
			packet.Add(packet_string.membership_user_seq, long.Parse(AuthLinkInfo.GetThaiUserId()));
		}
		packet.Add(packet_string.link_type, _LinkType);
		packet.Add(packet_string.platform_seq, Platform_Seq);
		packet.Add(packet_string.access_token, AccessToken);
		packet.Add(packet_string.info, Header);
		packet.Add(packet_string.ad_id, Ad_Id);
		packet.Add(packet_string.os_type, DeviceInfo.osType);
		packet.Add(packet_string.device_id, DeviceInfo.DeviceName);
		packet.Add(packet_string.device_unique_id, DeviceInfo.DeviceID);

		// Only the KAKAO link type sends a real auth_seq taken from KakaoHandler; every other type
		// sends 0.
		if(Link_Type == AuthLinkInfo.EType.KAKAO)
			packet.Add(packet_string.auth_seq, KakaoHandler.instance.userInfo.id);
		else
			packet.Add(packet_string.auth_seq, 0);
		// guest
		packet.Add(packet_string.authinfo_is_gsp, authinfo_is_gsp);
		packet.Add(packet_string.authinfo_gcinfo, authinfo_gcinfo);
		packet.Add(packet_string.authinfo_accesscode, authinfo_accesscode);
		packet.Add(packet_string.facebook_id, FacebookUserAppId);

		// 패킷 보내기
		NetWorkObject.instance.Send(this);
	}		
	
	// 받기 에러 생성
	public override eErrorAction HandlingError(ErrorCode _code, string Packet = null)
	{
		// The stored platform sequence is cleared before base handling, so the next Send starts
		// without it.
		if (_code == ErrorCode.ERROR_Guest_account_does_not_meet_the_conditions)
		{
			AuthLinkInfo.ClearPlatformSequence();
		}

		eErrorAction action = base.HandlingError(_code, Packet);
		// 계정 연동 에러 핸들링
		// 팝업으로 바로 처리
		if (_code == ErrorCode.ERROR_AUTH_NOT_MATCH_MEMBERSHIP)
		{
			// The base handler still runs first for this code, but the stored Thai user info is
			// cleared and the action is forced to None, so no restart or exit follows.
			AuthLinkInfo.ClearThaiUserInfo();
			action = eErrorAction.None;
		}
		
		// Codes that AuthLinkInfo handles itself also end with None, overriding a Restart or
		// GameExit chosen by the base handler.
		if (AuthLinkInfo.isLinkErrorHandling(_code))
		{
			action = eErrorAction.None;
		}
				
		return action;
	}

	/// <summary>
	/// 계정 계정 체크 패킷 받기
	/// </summary>	
	public override void Recv(string Packet)
	{
		int iResult = 0;
		long authSeq = 0L;
		JSONObject jsonPacket = JSONObject.Create(Packet, -2);

	    jsonPacket.GetField(ref iResult, packet_string.result);
		jsonPacket.GetField(ref authSeq, packet_string.auth_seq);
		
		// 로그인 결과
		Singleton<NetWorkObject>.instance.m_AuthSeq = authSeq;
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult);
			return;
        }

		string platform_seq = "";
		string login_token = "";
		jsonPacket.GetField(ref platform_seq, packet_string.platform_seq);
		jsonPacket.GetField(ref login_token, packet_string.login_token);

		// The platform sequence from the reply is only saved when none is stored yet; an existing
		// value is kept.
		string platformSeq = AuthLinkInfo.GetPlatformSequence();
		if(string.IsNullOrEmpty(platformSeq) == true)
			AuthLinkInfo.SetPlatformSequence(platform_seq);				

		Singleton<NetWorkObject>.instance.m_Token = login_token;
		
        // The policy endpoint fields on NetWorkObject keep their old values when the reply has no
        // policy object.
        JSONObject policy_data = jsonPacket.GetField(packet_string.policy);
        if (policy_data != null)
        {
            policy_data.GetField(ref NetWorkObject.policy_server_url, packet_string.policy_ip);
            policy_data.GetField(ref NetWorkObject.policy_server_port, packet_string.policy_port);
        }
		
		servers.Clear();
		var svrinfo = jsonPacket.GetField(packet_string.svr_info);
		for (int i = 0; i < svrinfo.Count; i++)
		{
			SServer server = new SServer();

			// 월드 인덱스
			svrinfo[i].GetField(ref server.WorldIndex, packet_string.world_index);
			svrinfo[i].GetField(ref server.WorldName, packet_string.world_name);
			
			// URL
			svrinfo[i].GetField(ref server.WebURL, packet_string.web_url);
			
			svrinfo[i].GetField(ref server.TcpURL, packet_string.tcp_url);
			svrinfo[i].GetField(ref server.TcpPort, packet_string.tcp_port);

			int is_exist = 0;
			svrinfo[i].GetField(ref is_exist, packet_string.is_exist);
			server.IsExist = is_exist > 0;

			svrinfo[i].GetField(ref server.DBIndex, packet_string.db_index);
			svrinfo[i].GetField(ref server.UserSeq, packet_string.user_seq);

			// Each server's position in this list is the value a caller puts in iSelectServer.
			servers.Add(server);
		}

		// Send Scuccess
		if (netCallback != null)
			netCallback((ErrorCode)iResult);

		// Clear
		ClearData();
	}

	/// <summary>
	/// Returns null while nothing is selected; Send resets the selection to -1, and an index left
	/// past the end of a shorter list also gives null.
	/// </summary>
	public SServer GetSelectServerInfo()
	{
		if (iSelectServer < 0 || iSelectServer >= servers.Count)
			return null;

		return servers[iSelectServer];
	}
}
