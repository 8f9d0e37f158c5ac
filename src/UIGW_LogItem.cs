using UnityEngine;

/// <summary>
/// A row of the war board's attack or defence log.
/// </summary>
public class UIGW_LogItem : MonoBehaviour
{
	public UILabel LbText;

	public GameObject cachedGameObject { get { return gameObject; } }

	public void SetData(GuildWarLogInfo log, bool isDefence)
	{
		LbText.text = GetLogText(log, isDefence);
	}

	/// <summary>"user > target +stars" for an attack, "user < target -stars" for a defence.</summary>
	public static string GetLogText(GuildWarLogInfo log, bool isDefence)
	{
		return string.Format("{0} {1} {2} {3}{4}", log.user, isDefence ? "<" : ">", log.target,
			isDefence ? Utility.Game.stringBar : Utility.Game.stringPlus, log.star);
	}
}
