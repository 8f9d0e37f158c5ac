/*
 * OpenPopup builds one label from the guild's posts, with nickname and text on each line. It then
 * shows the popup and registers ClosePopup with Singleton_PrefabUI_Count, and ClosePopup removes
 * that entry and hides the popup.
 */
using UnityEngine;

/// <summary>
/// The guild's board of mission orders: the guild's posts, newest first.
/// </summary>
public class Popup_GuildBoard : Singleton_AssetUI<Popup_GuildBoard>
{
	public UILabel LbText;

	public void OpenPopup()
	{
		Utility.Game.sharedSB.Length = 0;
		var posts = Singleton<AccountInfo>.instance.guild.ListPost;
		// ListPost is walked backwards, so its last post shows first.
		for (int i = posts.Count - 1; i >= 0; i--)
			Utility.Game.sharedSB.AppendFormat("{0}: {1}\n", posts[i].nickname, posts[i].text);
		LbText.text = Utility.Game.sharedSB.ToString().TrimEnd();
		Utility.Game.sharedSB.Length = 0;
		gameObject.SetActive(true);
		Singleton_PrefabUI_Count.Add(this, ClosePopup);
	}

	public void ClosePopup()
	{
		Singleton_PrefabUI_Count.Remove(this);
		gameObject.SetActive(false);
	}
}
