using UnityEngine;

/// <summary>
/// The game's side of the Kakao sign-in: the signed-in user's id, 0 while nobody is signed in.
/// </summary>
public class KakaoHandler : Singleton<KakaoHandler>
{
	public class UserInfo
	{
		public long id;
	}

	public UserInfo userInfo = new UserInfo();

	public override void Init()
	{
		userInfo.id = Kakao.KakaoSdk.IsSignedIn ? Kakao.KakaoSdk.UserId : 0;
	}
}
