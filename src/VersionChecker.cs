using UnityEngine;
using System.Text.Json;

/// <summary>
/// Reads the settings (Resources/VersionInfo.json) into VersionInfo and hands out the values the game reads:
/// the server address ("host:port" in ServerURL) and the downloaded-logic URLs.
/// </summary>
public class VersionChecker : Singleton<VersionChecker>
{
	public VersionInfo info;
	public string serverHost = "127.0.0.1";
	public int serverPort;

	public override void Init()
	{
		TextAsset text = Resources.Load<TextAsset>("VersionInfo");
		info = text != null ? JsonSerializer.Deserialize<VersionInfo>(text.text, new JsonSerializerOptions { IncludeFields = true }) : new VersionInfo();
		if (!string.IsNullOrEmpty(info.ServerURL))
		{
			string[] parts = info.ServerURL.Split(':');
			serverHost = parts[0];
			if (parts.Length > 1)
				int.TryParse(parts[1], out serverPort);
		}
	}

	public string dllURL { get { return info.dllURL; } }
	public string df { get { return info.df; } }
	public int dllDownloadCount { get { return info.dllDownloadCount; } }
	public void PrintLog(string msg) { if (info.ShowPrintLog) Debug.Log(msg); }
	public string kakaoChatMsgID { get { return info.KakaoChatMsgID; } }
	/// <summary>
	/// The assembly check's strings (AlarmManager.CoCheck), comma-separated in the settings: URL prefix, the CodeBase part to
	/// replace, its replacement, the trusted CodeBase prefix and scope name. With none set, a CodeBase is read as the file URL it is.
	/// </summary>
	public string[] replaceStrings { get { return (string.IsNullOrEmpty(info.ReplaceStrings) ? ",file://,file://,," : info.ReplaceStrings).Split(','); } }
	public bool isVungleShowOnce { get { return info.VungleShowOnce; } }

	public int garbageCycle
	{
		get
		{
			int cycle;
			return int.TryParse(info.GarbageCycle, out cycle) ? cycle : 0;
		}
	}

	public eUI vungleShowUIType
	{
		get
		{
			eUI ui;
			return System.Enum.TryParse(info.VungleShowUIType, out ui) ? ui : eUI.NONE;
		}
	}

	public int vungleShowType
	{
		get
		{
			int type;
			return int.TryParse(info.VungleShowType, out type) ? type : 0;
		}
	}
}
