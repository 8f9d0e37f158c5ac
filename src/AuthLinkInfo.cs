using UnityEngine;

/// <summary>
/// How the account is linked, and the platform ids kept on the device.
/// </summary>
public class AuthLinkInfo
{
	public enum EType : int
	{
		GUEST = 0,
		FACEBOOK = 1,
		GOOGLE_PLUS = 2,
		GAMECENTER = 3,
		KAKAO = 4,
		THI_GUEST = 5,
	}

	const string KEY_PLATFORM_SEQ = "AuthLinkInfo_PlatformSeq";
	const string KEY_THAI_MEMBERSHIP = "AuthLinkInfo_ThaiMembershipCode";
	const string KEY_THAI_USER_ID = "AuthLinkInfo_ThaiUserId";

	public static string GetPlatformSequence() { return PlayerPrefs.GetString(KEY_PLATFORM_SEQ, string.Empty); }
	public static void SetPlatformSequence(string seq) { PlayerPrefs.SetString(KEY_PLATFORM_SEQ, seq); PlayerPrefs.Save(); }
	public static void ClearPlatformSequence() { PlayerPrefs.DeleteKey(KEY_PLATFORM_SEQ); }

	public static string GetThaiMembershipCode() { return PlayerPrefs.GetString(KEY_THAI_MEMBERSHIP, string.Empty); }
	public static string GetThaiUserId() { return PlayerPrefs.GetString(KEY_THAI_USER_ID, string.Empty); }
	public static void ClearThaiUserInfo()
	{
		PlayerPrefs.DeleteKey(KEY_THAI_MEMBERSHIP);
		PlayerPrefs.DeleteKey(KEY_THAI_USER_ID);
	}

	/// <summary>True for the errors of linking an account, which the link screen answers itself.</summary>
	public static bool isLinkErrorHandling(ErrorCode code)
	{
		return code == ErrorCode.ERROR_AUTH_ALREADY_LINKED || code == ErrorCode.ERROR_AUTH_ACCOUNT_EXIST || code == ErrorCode.ERROR_AUTH_WARNING_OVERWRITE;
	}
}
