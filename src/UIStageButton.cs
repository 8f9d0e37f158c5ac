/*
 * Continent selector buttons share the static CurrentContinent. The first click selects a
 * continent and a second click on it opens the story map window, while Update shows the select
 * line only on the current continent's button. Locked continents turn gray and show a tooltip
 * instead of running onClick.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIStageButton : UIButton {
	public int Continent;
	public GameObject goSelectLine;


	private bool bDisable = false;

	static public int CurrentContinent = 1;

	public static class StringKey
	{
		public static readonly string SelectLine = "SelectLine";
		public static readonly string OnSelectContinent = "OnSelectContinent";
	}

	void Awake()
	{
		goSelectLine = transform.FindChild(StringKey.SelectLine).gameObject;

		if (onClick.Count <= 0)
			onClick.Add(new EventDelegate(ProcessSelect));

		// Locked means within the account's continent count but beyond the easy-story continent
		// progress.
		bDisable = (Continent <= Singleton<AccountInfo>.instance.stage.ContinentNum) && Continent > Singleton<AccountInfo>.instance.stage.GetStory_EasyContinent();
		if(bDisable)
			defaultColor = Color.gray;
	}

	protected override void OnClick()
	{
		if (bDisable)
		{
			Singleton_AssetUI<Popup_Tooltip>.instance.ShowTooltip(Localization.Get(LocKeys.Warning), "Closed", 0, 4);
			return;
		}

		if (current == null && isEnabled)
		{
			current = this;
			EventDelegate.Execute(onClick);
			current = null;
		}
	}

	private void ProcessSelect()
	{
		if (CurrentContinent == this.Continent)
		{
			Popup_StorySelectMap.instance.OpenWindow(CurrentContinent);
		}

		CurrentContinent = this.Continent;
	}

	void Update()
	{
		if (goSelectLine == null)
			return;

		if (CurrentContinent == Continent)
		{
			if (!goSelectLine.activeSelf)
				goSelectLine.SetActive(true);
		}
		else
		{
			if (goSelectLine.activeSelf)
				goSelectLine.SetActive(false);
		}
	}
}
