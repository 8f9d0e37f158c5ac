using System;
using UnityEngine;

/// <summary>
/// One guard slot of the war map; a tap hands the guard to the map.
/// </summary>
public class UIGW_GuildGuard : MonoBehaviour
{
	public UILabel LbName;
	public UILabel LbPower;
	public UILabel LbStar;
	/// <summary>Shown while the guard can be attacked for stars.</summary>
	public GameObject GoAttackable;

	GuildWarMemberInfo Member;
	Action<GuildWarMemberInfo> onSelect;

	public GameObject cachedGameObject { get { return gameObject; } }

	public void SetData(GuildWarMemberInfo member, Action<GuildWarMemberInfo> selectCallback, bool isCanAttack)
	{
		Member = member;
		onSelect = selectCallback;
		LbName.text = member.name;
		LbPower.text = member.power.ToString();
		LbStar.text = member.has_star.ToString();
		GoAttackable.SetActive(isCanAttack && member.has_star > 0);
	}

	void OnClick()
	{
		if (onSelect != null)
			onSelect(Member);
	}
}
