/*
 * Lazily creates a scene-persistent component that sends game milestones as event calls to the
 * current Android activity. OnEvent_Login stores the user ID, and isEnable requires it before the
 * tutorial event is sent, so that event is dropped before login. Nickname registration is sent
 * without this check, while the level and purchase handlers only run the check and send nothing.
 */
using UnityEngine;

public class AppTrackingManager : MonoBehaviour
{
	private static AppTrackingManager Instance;
    #region Properties
    /// <summary>
    /// Singleton 객체의 자기 자신을 반환합니다.
    /// static 변수는 Instance의 참조에 대한 접근을 제공합니다.
    /// </summary>
    public static AppTrackingManager instance
    {
        get
        {
            if( Instance == null ) {
                GameObject go = new GameObject("AppTrackingManager");
                DontDestroyOnLoad(go);
                Instance = go.AddComponent<AppTrackingManager>();
            }
            
            return Instance;
        }
    }
    #endregion

    #region PartyTrack
    /// <summary>
    /// Fixed event IDs sent to the activity on login and on tutorial completion.
    /// </summary>
    private static readonly int PT_EventID_Login		= 54985; // Login Complete
    private static readonly int PT_EventID_Tutorial	= 54986; // 튜토리얼 Complete
    #endregion

    #region Tapjoy API (API 0 ~ 4) #
    void OnEnable()
    {
    }
    void OnDisable()
    {
    }

    private void TapjoyHandleConnectSuccess()
    {
    }
    #endregion

    #region Customer methods # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # # #

    /// <summary>
    /// 초기화를 시작한다.
    /// </summary>
    public void Initialize()
    {
    }

    // 닉네임 등록시
    public void OnEvent_RegisterNickName()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Sent whether or not a user has logged in, since this handler does not check isEnable.
        jo.Call("_Facebook_sendEventID", "Register");
    }
	string gameUserId;
	public bool isEnable{ 
		get{
			// A null or empty user ID means no login has been recorded, so the handlers that check
			// this return early.
			if (string.IsNullOrEmpty(gameUserId))
			{
				return false;
			}
			return true;
		}
	}

    // 로그인 성공시 (1)
    public void OnEvent_Login(string userId)
    {
		// Stored before the native calls, so isEnable becomes true even if a call below throws.
		gameUserId = userId;
		
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("_Partytrack_sendEventID", PT_EventID_Login);
        jo.Call("_Tune_Login", gameUserId);
    }

    // 튜토리얼 완료시
    public void OnEvent_Tutorial()
    {
		if (!isEnable)
		{
			return ;
		}
		
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("_Partytrack_sendEventID", PT_EventID_Tutorial);
        jo.Call("_Tune_Tutorial", gameUserId);
    }

    // 레벨
    public void OnEvent_Level(int iLevel)
    {
		if (!isEnable)
		{
			return;
		}
    }

    // 구매
    public void OnEvent_Purchase(int iProduct)
    {
		if (!isEnable)
		{
			return;
		}
		// 사용하지 않음
    }
    #endregion
}
