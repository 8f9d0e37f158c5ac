/*
 * Base class of every request object: a subclass sets packet_code, fills packet in its Send, and
 * passes itself to NetWorkObject, which hands the reply back to Recv. Errors go through
 * ErrorResult, which asks the overridable HandlingError what to do, notifies the callback, clears
 * the request, and then restarts or exits the game when asked. The StringBuilder sb is static and
 * shared by all instances for building error localization keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public abstract class NetWork_Base
{
    public enum EAuthLinkType : int
    {
        GUEST = 0,
        FACEBOOK = 1,
        GOOGLE_PLUS = 2,
        GAMECENTER = 3,
        KAKAO = 4,
    }
    public PacketCode packet_code;

	/// <summary>
	/// Called once per request with the result code, on success from a subclass's Recv or on error
	/// from ErrorResult; ClearData then sets it to null.
	/// </summary>
	public NetworkDelegate	netCallback;
	public float			fIndicatorDelayTime;

	public abstract void Recv (string Packet);
	
	// 보낼 패킷
	public Dictionary<string, object>	packet = new Dictionary<string, object>();		// 보낼 패킷
	
	public enum eErrorAction : int
	{
		None = 0,
		Restart = 1,
		GameExit = 2,
	}

	// 약속된 헤더 텍스트
	static protected StringBuilder sb = new StringBuilder();
    /// <summary>
    /// Localization key format for an error code, padded to four digits: code 42 gives
    /// NET_ERROR_0042.
    /// </summary>
    public static readonly string NET_ERROR = "NET_ERROR_{0:D4}";
    public static readonly string STR_Dt_to_server = "yyyy-MM-dd HH:mm:ss";

    public static string GetNetErrorMessage(ErrorCode _code)
	{
		sb.Length = 0;
		sb.AppendFormat(NET_ERROR, (int)_code);
		return Localization.Get(sb.ToString());
	}

    protected bool IsRestartCode(ErrorCode Code)
    {
        switch (Code)
        {
        case ErrorCode.ERROR_ALREADY_PACKET:
        case ErrorCode.ERROR_Duplication_Login:
            return true;
        default:
            // Besides the two listed codes, every code from 9000 to 9999 inclusive means restart.
            return (9000 <= (int) Code) && ((int) Code <= 9999);
        }
    }

	// 받기 에러 생성
	public virtual eErrorAction HandlingError(ErrorCode _code, string Packet = null)
	{
		sb.Length = 0;
		sb.AppendFormat(NET_ERROR, (int)_code);
		string key = sb.ToString();
		sb.Length = 0;

		// Codes 8000 to 8999 always exit the game, even if they would also count as restart codes.
		if (8000 <= (int)_code && (int)_code <= 8999)
		{
			return eErrorAction.GameExit;
		}
		else if (IsRestartCode(_code) || !Localization.Exists(key))
		{
			return eErrorAction.Restart;
		}
		else
		{
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Localization.Get(key));
		}
		return eErrorAction.None;
	}
	/// <summary>
	/// Order matters: HandlingError may open popups, the callback then sees the error code, and
	/// ClearData drops the callback and packet before any restart or exit.
	/// </summary>
	public void ErrorResult(ErrorCode _code, string Packet = null)
	{
		var action = HandlingError(_code, Packet);
		if (netCallback != null)
			netCallback(_code);
		ClearData();
		if (eErrorAction.None != action)
		{
			// 로컬라이즈 키가 없으면 오류 코드만 보여준다.
			var key = Utility.Game.AppendForamtString(NET_ERROR, (int) _code);
			// Without a localization key an empty key is passed, so only the numeric code and its
			// enum name are shown.
			if (!Localization.Exists(key))
				key = string.Empty;
			switch (action)
			{
			case eErrorAction.Restart:
				NetWorkObject.instance.NetworkRestart(((int)_code).ToString(), _code.ToString(), key);
				break;
			case eErrorAction.GameExit:
				NetWorkObject.instance.NetworkGameExit(((int)_code).ToString(), _code.ToString(), key);
				break;
			}
		}
	}

	/// <summary>
	/// Sends this object again with whatever packet still holds; after ClearData that is an empty
	/// packet.
	/// </summary>
	public void ReSend()
	{
		NetWorkObject.instance.Send(this);
	}

	public void ClearData()
	{
		netCallback = null;
		packet.Clear();
		sb.Length = 0;
	}
}
