using UnityEngine;

/// <summary>
/// A rival guild on the war board; a tap opens its map.
/// </summary>
public class UIGW_GuildItem : MonoBehaviour
{
	public UIGuildMark Mark;
	public UILabel LbName;
	public UILabel LbStar;

	GuildCrestInfo Guild;

	/// <summary>null empties the slot.</summary>
	public void SetData(GuildCrestInfo guild)
	{
		Guild = guild;
		gameObject.SetActive(guild != null);
		if (guild == null)
			return;
		Mark.SetData(guild.mark_index, guild.bg_index, guild.line_index, guild.color_index, guild.continent, guild.country_index);
		LbName.text = guild.name;
		LbStar.text = guild.has_star.ToString();
	}

	void OnClick()
	{
		UIGuildWar war = GetComponentInParent<UIGuildWar>();
		if (Guild != null && war != null)
			war.OpenGuildMap(Guild);
	}
}
