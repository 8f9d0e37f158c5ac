using UnityEngine;

/// <summary>
/// A guard's defence: its record in the war and the heroes of its defence party.
/// </summary>
public class Popup_DefenceParty : Singleton_AssetUI<Popup_DefenceParty>
{
	public UILabel LbName;
	public UILabel LbPower;
	public UILabel LbStar;
	public UILabel LbCount;
	public UILabel LbParty;

	public void OpenPopup(GuildWarGuardInfo member)
	{
		LbName.text = member.name;
		LbPower.text = member.power.ToString();
		LbStar.text = string.Format("{0}{1} / {2}", Utility.Game.stringPlus, member.last_get_star, member.last_own_star);
		LbCount.text = member.last_atk_count + " / " + member.last_def_count;
		LbParty.text = string.Join(",", member.listPartyHero);
		gameObject.SetActive(true);
		Singleton_PrefabUI_Count.Add(this, ClosePopup);
	}

	public void ClosePopup()
	{
		Singleton_PrefabUI_Count.Remove(this);
		gameObject.SetActive(false);
	}
}
