// Stand-in for the Kakao sign-in SDK: nobody is ever signed in.
namespace Kakao
{
	public static class KakaoSdk
	{
		public static bool IsSignedIn { get { return false; } }
		public static long UserId { get { return 0; } }
	}
}
