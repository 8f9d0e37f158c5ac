using UnityEngine;

/// <summary>
/// Unity's part: the content of the prefabs that code reaches by child path or by array, as the prefab
/// files hold it (the engine stand-in fills only their inspector fields).
/// </summary>
public static class Prefabs
{
	public static void Register()
	{
		MapItem(Resources.Load<UIMapItem>(typeof(UIMapItem).Name));
		MapItem(Resources.Load<UIMapItem>("UIEventMapItem"));
		Popup_StorySelectMap popup = Resources.Load<Popup_StorySelectMap>(typeof(Popup_StorySelectMap).Name);
		popup.tableMap.transform.parent = popup.scrollView.transform;
		UIWorldMap map = Resources.Load<UIWorldMap>(typeof(UIWorldMap).Name);
		for (int i = 1; i <= 3; ++i)
		{
			UIStageButton bt = Part<UIStageButton>(map.transform, "Continent" + i);
			bt.Continent = i;
			Part<GameObject>(bt.transform, UIStageButton.StringKey.SelectLine);
		}
		// the drag chain effect: its chain texture below the root
		Part<FX_DragableTexture>(Resources.Load<GameObject>("FX_Select_Link").transform, "Chain");
	}

	/// <summary>Three monster icons under the button, the reward block under the body, three stars; start
	/// and instant-complete buttons show only while the entry is expanded.</summary>
	static void MapItem(UIMapItem item)
	{
		for (int i = 1; i <= 3; ++i)
		{
			GameObject unit = Part<GameObject>(item.BtDefault.transform, "Unit" + i);
			Part<UISprite>(unit.transform, "Icon");
			Part<UISprite>(unit.transform, "BossMark");
		}
		GameObject reward = Part<GameObject>(Part<GameObject>(item.goBody.transform, "Reward").transform, "MainItem");
		Part<UISprite>(reward.transform, "Icon");
		Part<UILabel>(reward.transform, "Name");
		Part<UILabel>(reward.transform, "Desc");
		item.SpStarCount = new UISprite[3];
		for (int i = 0; i < 3; ++i)
			item.SpStarCount[i] = Part<UISprite>(item.transform, "Star" + (i + 1));
		item.BtStart.transform.parent = item.goExpand.transform;
		item.BtInstantComplete.transform.parent = item.goExpand.transform;
	}

	/// <summary>A part of a prefab: loaded as an asset of its own path, so that it is no scene object.</summary>
	static T Part<T>(Transform parent, string name) where T : Object
	{
		T part = Resources.Load<T>(Path(parent) + "/" + name);
		(part is Component ? ((Component)(Object)part).transform : ((GameObject)(Object)part).transform).parent = parent;
		return part;
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
