/*
 * Shows a war board member's name, stars won and attacks left; a tap opens or shuts a log panel
 * built from the board's personal logs for that member, in the same text as the log rows.
 */
using UnityEngine;

/// <summary>
/// A member row of the war board; a tap folds the member's own war log open or shut.
/// </summary>
public class UIGW_MemberItem : MonoBehaviour
{
	public UILabel LbName;
	public UILabel LbStar;
	public UILabel LbAttackCount;
	public GameObject GoLog;
	public UILabel LbLog;

	GuildWarMemberInfo Member;
	UIGuildWar_Board Board;

	public GameObject cachedGameObject { get { return gameObject; } }

	public void SetData(GuildWarMemberInfo member, UIGuildWar_Board board)
	{
		Member = member;
		Board = board;
		LbName.text = member.name;
		LbStar.text = member.get_star.ToString();
		LbAttackCount.text = Utility.Game.GetCountFormat(member.remain_atk_count, UIGuildWar.Max_Atk_Count, false);
		// A row filled again starts with its log shut.
		GoLog.SetActive(false);
	}

	void OnClick()
	{
		GoLog.SetActive(!GoLog.activeSelf);
		if (!GoLog.activeSelf)
			return;

		// The shared builder is emptied before and after use; TrimEnd drops the last AppendLine's
		// newline.
		Utility.Game.sharedSB.Length = 0;
		foreach (GuildWarLogInfo log in Board.GetPersonalLogs(Member.name))
			Utility.Game.sharedSB.AppendLine(UIGW_LogItem.GetLogText(log, log.isDefence));
		LbLog.text = Utility.Game.sharedSB.ToString().TrimEnd();
		Utility.Game.sharedSB.Length = 0;
	}
}
