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
			GameObject go = Child(map.transform, "Continent" + i);
			Child(go.transform, UIStageButton.StringKey.SelectLine);
			go.AddComponent<UIStageButton>().Continent = i;
		}
	}

	/// <summary>Three monster icons under the button, the reward block under the body, three stars; start
	/// and instant-complete buttons show only while the entry is expanded.</summary>
	static void MapItem(UIMapItem item)
	{
		for (int i = 1; i <= 3; ++i)
		{
			GameObject unit = Child(item.BtDefault.transform, "Unit" + i);
			Child(unit.transform, "Icon").AddComponent<UISprite>();
			Child(unit.transform, "BossMark").AddComponent<UISprite>();
		}
		GameObject reward = Child(Child(item.goBody.transform, "Reward").transform, "MainItem");
		Child(reward.transform, "Icon").AddComponent<UISprite>();
		Child(reward.transform, "Name").AddComponent<UILabel>();
		Child(reward.transform, "Desc").AddComponent<UILabel>();
		item.SpStarCount = new UISprite[3];
		for (int i = 0; i < 3; ++i)
			item.SpStarCount[i] = Child(item.transform, "Star" + (i + 1)).AddComponent<UISprite>();
		item.BtStart.transform.parent = item.goExpand.transform;
		item.BtInstantComplete.transform.parent = item.goExpand.transform;
	}

	static GameObject Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}
}
