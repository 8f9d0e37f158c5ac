/// <summary>
/// Background music: the lobby's track and what plays now. Nothing is heard here; the names are kept.
/// </summary>
public class MusicManager : Singleton<MusicManager>
{
	public static readonly string DefaultLobbyBGM = "bgm_lobby";

	public string strLobbyBGM = DefaultLobbyBGM;
	public string strPlaying = string.Empty;
	public float fStopFadeTime;

	public void StopAllMusic(float fFadeTime)
	{
		fStopFadeTime = fFadeTime;
		strPlaying = string.Empty;
	}

	/// <summary>An empty name keeps the default lobby track.</summary>
	public void SetLobbyBGM(string bgm)
	{
		strLobbyBGM = string.IsNullOrEmpty(bgm) ? DefaultLobbyBGM : bgm;
	}

	public void PlayLobbyBGM()
	{
		strPlaying = strLobbyBGM;
	}
}
