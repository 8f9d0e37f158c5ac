// Stand-in for the Kakao sign-in and message SDK: nobody is ever signed in, so no message can be sent.
namespace Kakao
{
	public static class KakaoSdk
	{
		public static bool IsSignedIn { get { return false; } }
		public static long UserId { get { return 0; } }

		public static void SendImageMessage(string templateId, long chatId, System.Action<bool, string> callback)
		{
			callback(IsSignedIn, IsSignedIn ? null : "not signed in");
		}
	}
}
