using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stage list of one continent: its story stages, its big boss stage and the event stages, one
/// UIMapItem each in the table of the scroll view.
/// </summary>
public class Popup_StorySelectMap : Singleton_AssetUI<Popup_StorySelectMap>
{
	public UIScrollView scrollView;
	public UITable tableMap;
	public UILabel LbTitle;
	public ResMap.eDifficulty eDifficulty = ResMap.eDifficulty.Normal;
	public int iContinent;
	public List<UIMapItem> listItem = new List<UIMapItem>();

	public void OpenWindow(int continent)
	{
		iContinent = continent;
		ClearList();
		gameObject.SetActive(true);
		LbTitle.text = Localization.Get(Utility.Game.AppendForamtString("Continent_{0}", continent));
		foreach (ResMap rm in Singleton<ResourceManager>.instance.GetContinentMaps(continent, eDifficulty))
		{
			GameObject go = rm.Mode == eBattleMode.EVENTMAP ? UIMapItem.CreateEventMapGameObject(tableMap.transform) : UIMapItem.CreateGameObject(tableMap.transform);
			go.name = Utility.Game.AppendForamtString("Map{0}", rm.Index);
			UIMapItem item = go.GetComponent<UIMapItem>();
			item.SetMapInfo(rm, 0f);
			Button(item.BtStart).onClick.Add(new EventDelegate(item.OnStart));
			Button(item.BtInstantComplete).onClick.Add(new EventDelegate(item.OnClick_InstantComplete));
			listItem.Add(item);
		}
		tableMap.repositionNow = true;
	}

	public void CloseWindow(bool bPlaySound, bool bClearList, bool bTween)
	{
		if (bPlaySound)
			Singleton<SoundManager>.instance.Active(null, SoundKeys.sound_lobby_touch_close, eSoundType.SoundsUI);
		if (bClearList)
			ClearList();
		gameObject.SetActive(false);
	}

	/// <summary>The entry's button, wired as the prefab's inspector would.</summary>
	static UIButton Button(GameObject go)
	{
		UIButton bt = go.GetComponent<UIButton>();
		return bt != null ? bt : go.AddComponent<UIButton>();
	}

	void ClearList()
	{
		foreach (UIMapItem item in listItem)
			Destroy(item.gameObject);
		listItem.Clear();
	}
}
