using UnityEngine;

/// <summary>
/// A guild's emblem: pattern, background in its colour, outline, and the flag of its country.
/// </summary>
public class UIGuildMark : MonoBehaviour
{
	public UISprite SpMark;
	public UISprite SpBg;
	public UISprite SpLine;
	public UISprite SpFlag;

	public void SetData(int mark_index, int bg_index, int line_index, int color_index, int continent, int country_index)
	{
		SpMark.spriteName = "GuildMark_" + mark_index;
		SpBg.spriteName = "GuildBg_" + bg_index + "_" + color_index;
		SpLine.spriteName = "GuildLine_" + line_index;
		SpFlag.spriteName = "Flag_" + continent + "_" + country_index;
	}
}
