/// <summary>
/// Holds a flat set of public, mutable fields (strings, bools and ints) with no methods, properties
/// or constructor, so any instance starts with every string null, every bool false and every int
/// zero until a caller assigns them, and code that reads a field must handle those defaults, since
/// nothing here checks or fills them.
/// </summary>
public class VersionInfo
{
	public string Version;

	public string PackageName;

	public string ServerLocKey;

	public string ServerStatus;

	public string Message;

	public string ServerURL;

	public string AppURL;

	public string ChatServerURL;

	public string PatchURL;

	public string CSURL;

	public string HomepageURL;

	public string FacebookInviteURL;

	public string IntroURL;

	public string Pkey;

	public bool AllowGuestLogin;

	public string SecretKey1;

	public string SecretKey2;

	public string SecretKey3;

	public string ShowErrorWindow;

	public string InAppSecret;

	public int InAppRestoreTest;

	public string KakaoChatMsgID;

	public string KakaoFriendMsgID;

	public bool ShowRedfrasca;

	public bool ShowKakaoFriend;

	public int KakaoRefreshCycle;

	public bool ShowPrintLog;

	public string SupportedMovieTexture;

	public string GarbageCycle;

	public string IgnoreException;

	public string UpdateException;

	public bool DevIapPlugin;

	public string ReceiptErrors;

	public bool DontShowEvent;

	public bool DontShowCoupon;

	public bool DontShowConnectPackage;

	public bool bRecvDecryptErrorRetry;

	public string DLLPaths;

	public string soPaths;

	public string KakaoShopPhase;

	public string dllURL;

	public int dllDownloadCount;

	public string className;

	public string ExcludeProductIDs;

	public string ReplaceStrings;

	public string SendIDs;

	public string df;

	public string VungleAppID;

	public string VungleShowType;

	public bool VungleShowOnce;

	public string VungleShowUIType;

	public bool NaverCafeShowWidget;

	public string LeaderboardID;

	public string LevelTracking;

	public string AppsFlyerAppID;

	public string AppsFlyerDevKey;

	public bool DontShowAchievements;

	public bool ShowEventWebOnEnter;
}
