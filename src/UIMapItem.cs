/*
 * Runs one entry in the world-map stage list. SetMapInfo fills the entry from a ResMap using one
 * of three layouts: big boss, event map or story. It hides the entry when a big boss belongs to
 * another continent, or when an event map is out of time or not in the current event. OnClick
 * toggles the expanded panel, resizes the background, springs the parent scroll view to keep the
 * entry in view and has the parent UITable reposition. For event maps, SetMapInfo stores a
 * countdown coroutine that LateUpdate starts; it refreshes the timer label every second and hides
 * the entry once the event ends.
 */
using UnityEngine;
using Utility;

public class UIMapItem : MonoBehaviour
{
	private static readonly string StarFullImage = "starsystem_05";
	private static readonly string StarEmptyImage = "starsystem_04";
	private static readonly string GoldImage = "starsystem_12";
	private static readonly string ExpImage = "starsystem_13";
	private static readonly string BigBossImage = "BigBoss_{0}";
	private static readonly string BigBossBG = "wmap_23";
	private static readonly string NormalBG = "he_48";
	private static readonly string UIEventMapItem = "UIEventMapItem";

	public GameObject BtStart;
	public GameObject Go_Lock;
	public UIButton BtDefault;
	public GameObject goExpand;
	public GameObject goBody;
	public UILabel MapName;
	public UILabel StoryText;
	public UISprite SpBackGround;

	public GameObject BtInstantComplete;
	public GlobalBuffMark Buff_StoryKey;

	public UISprite SpBigBoss;
	public UISprite SpBoss;
	public UISprite[] SpStarCount;
	public UISprite SpGoldExp;
	public UILabel LbEventTimer;
	public UISprite SpTextBG;

	/// <summary>
	/// Three unit icon slots; Awake binds slot idx to the child named "Unit" plus idx+1 under
	/// BtDefault.
	/// </summary>
	private UIMapItem.SimpleUnitIcon[] Icons = new SimpleUnitIcon[3];
	private static Vector3 vStoryTextPos = new Vector3(0.0f, 1.8f, 0.0f);
	private static Vector3 vNotStoryTextPos = new Vector3(0.0f, 101.0f, 0.0f);

	/// <summary>
	/// Background heights: 120 when collapsed, 270 when expanded without story text, 320 when
	/// expanded with it; event maps add the text background height to 270.
	/// </summary>
	private static readonly int DefaultSize = 120;
	private static readonly int NotStorySize = 270;
	private static readonly int StorySize = 320;

	private static readonly string strkey_Unit = "Unit";
	private static readonly string strkey_RewardMainItem = "Reward/MainItem";

	/// <summary>
	/// Instantiates the prefab named after this class from the world-map bundle. Assigning
	/// transform.parent keeps the world transform and so can change localScale, which is why the
	/// scale read before reparenting is written back.
	/// </summary>
	public static GameObject CreateGameObject(Transform parent = null)
	{
		GameObject obj = Instantiate(ResourceManager.LoadData<GameObject>(AssetBundleNames.UIWorldMap, typeof(UIMapItem).Name)) as GameObject;

		Vector3 scale = obj.transform.localScale;
		if (parent != null)
		{
			obj.transform.parent = parent;
			obj.transform.localScale = scale;
		}

		return obj;
	}

	/// <summary>
	/// Same as CreateGameObject, but loads the event-map variant of the prefab.
	/// </summary>
	public static GameObject CreateEventMapGameObject(Transform parent = null)
	{
		GameObject obj = Instantiate(ResourceManager.LoadData<GameObject>(AssetBundleNames.UIWorldMap, UIEventMapItem)) as GameObject;

		Vector3 scale = obj.transform.localScale;
		if (parent != null)
		{
			obj.transform.parent = parent;
			obj.transform.localScale = scale;
		}

		return obj;
	}

	[HideInInspector]
	public ResMap resMap;
	private UITable grid;
	private UIScrollView scrollView;
	private System.Collections.IEnumerator coroutine;
	private MainItem mainItem;


	/// <summary>
	/// Builds the icon and reward helpers that SetMapInfo needs.
	/// </summary>
	private void Awake()
	{
		for (int idx = 0; idx < Icons.Length; ++idx)
		{
			Icons[idx] = new SimpleUnitIcon(BtDefault.transform.FindChild(Game.AppendString(strkey_Unit, (idx + 1).ToString())));
		}

		mainItem = new MainItem(goBody.transform.FindChild(strkey_RewardMainItem));
	}

	/// <summary>
	/// Assumes the entry sits directly under a UITable whose parent holds the UIScrollView; OnClick
	/// and CorEventMap read grid.
	/// </summary>
	void Start()
	{
		grid = transform.parent.GetComponent<UITable>();
		scrollView = grid.transform.parent.GetComponent<UIScrollView>();
	}

	/// <summary>
	/// If an event map is chosen while no event is current, a confirm popup appears and its
	/// callback, RefreshInfo, rebuilds this entry. Otherwise it closes the story map window and
	/// opens party setup for this map in its mode.
	/// </summary>
	public void OnStart()
	{
		if (resMap.Mode == eBattleMode.EVENTMAP &&
			Singleton<AccountInfo>.instance.stage.currentEventMap == null)
		{
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, RefreshInfo, null, Localization.Get(LocKeys.NotEnterEventMapDesc), null);
			return;
		}

		Singleton<SoundManager>.instance.Active(null, SoundKeys.sound_lobby_touch_start, eSoundType.SoundsUI);
		Popup_StorySelectMap.instance.CloseWindow(false, true, false);

		MainLobbyController.mc.OpenBattlePartyMng(resMap, resMap.Mode, eUI.UI_PARTY);
	}

	/// <summary>
	/// Always passes story mode; SetInstantButton shows this button only for story maps.
	/// </summary>
	public void OnClick_InstantComplete()
	{
		Popup_InstantComplete.instance.OpenPopup(eBattleMode_Server.MODE_STORY, resMap.Index);
	}

/// <summary>
/// Bounds of BtDefault relative to itself, measured once and cached until mCalculatedBounds is
/// cleared. OnClick and SetMapInfo clear the flag so the next read measures the current layout.
/// </summary>
public	Bounds bounds
{
		get
	{
		if (!mCalculatedBounds)
		{
			mCalculatedBounds = true;
			Transform t = BtDefault.transform;
			mBounds = NGUIMath.CalculateRelativeWidgetBounds(t, t);
		}
		return mBounds;
	}
}

/// <summary>
/// Cached like bounds, but measures the expanded panel.
/// </summary>
public Bounds expandBounds
{
	get {
		if (!mCalculatedExpandBounds)
		{
			mCalculatedExpandBounds = true;
			Transform t = goExpand.transform;
			mExpandBounds = NGUIMath.CalculateRelativeWidgetBounds(t, t);
		}
		return mExpandBounds;
	}
}

protected bool mCalculatedBounds = false;
protected Bounds mBounds;

protected bool mCalculatedExpandBounds = false;
protected Bounds mExpandBounds;

	/// <summary>
	/// Extra offset that SetMapInfo stores, added to the grid's y when placing this entry inside
	/// the scroll panel.
	/// </summary>
	private float fGap;
	public void OnClick()
	{
		goExpand.SetActive(!goExpand.activeSelf);
		SetInstantButton();
		if (goExpand.activeSelf)
		{
			mCalculatedBounds = false;
			mCalculatedExpandBounds = false;

			if (scrollView != null)
			{
				// Entry height in the scroll panel's space: own local y plus grid local y plus the
				// gap.
				float groobY = this.transform.localPosition.y + (fGap + grid.transform.localPosition.y);
				// The entry needs 20% of the collapsed height visible below its origin, and that
				// plus the expanded panel plus a 10-unit margin above the bottom edge.
				float bottom = bounds.size.y * 0.2f;
				float top = bottom + expandBounds.size.y + 10;

				if (resMap.Mode == eBattleMode.EVENTMAP && SpTextBG != null)
				{
					SpTextBG.height = StoryText.height + 15;
				}

				// DragUp is the top edge of the visible clip area; DragDown is that edge minus the
				// clip height.
				float DragUp = scrollView.panel.clipOffset.y;
				float DragDown = DragUp - scrollView.panel.finalClipRegion.w;

				float dist = 0.0f;

				// Example: groobY 50, bottom 24, DragUp 0 gives 74 > 0, so dist is 74 and the
				// scroll view target moves 74 units down; the lower branch gives a negative dist
				// that moves it up.
				if (groobY + bottom > DragUp)
					dist = (groobY - DragUp + bottom);
				else if (groobY - top < DragDown)
					dist = (groobY - DragDown - top);

				// Springs the scroll view only when the entry is out of range.
				if (dist > 0f || dist < 0f)
				{
					Transform tform = scrollView.transform;
					Vector3 pos = tform.localPosition;
					pos.y -= dist;
					SpringPanel.Begin(scrollView.gameObject, pos, 13f).strength = 8f;
				}
			}

			if (resMap.isStoryText)
			{
				SpBackGround.height = StorySize;
			}
			else
			{
				if (resMap.Mode == eBattleMode.EVENTMAP)
				{
					// SpTextBG's height, set above to the story label height plus 15, extends the
					// background so the event text fits.
					SpBackGround.height = (NotStorySize + SpTextBG.height);
				}
				else
				{
					SpBackGround.height = NotStorySize;
				}
			}
		}
		else
		{
			// Collapsing restores the 120 height and marks both bounds for remeasuring.
			SpBackGround.height = DefaultSize;

			mCalculatedBounds = false;
			mCalculatedExpandBounds = false;
		}

		// Lets the table move the entries below to follow the new height.
		grid.repositionNow = true;
	}

	/// <summary>
	/// The instant-complete button shows only on an expanded story map with at least 3 stars that
	/// allows clear tickets.
	/// </summary>
	private void SetInstantButton()
	{
		bool bAccessible = 
			Singleton<AccountInfo>.instance.stage.GetStageStarCount(resMap) >= 3
			&& resMap.Mode == eBattleMode.STORY
			&& resMap.isCanUseClearTicket 
			&& goExpand.activeSelf == true;

		BtInstantComplete.SetActive(bAccessible);
	}

	/// <summary>
	/// Signature fits the popup callback; the bool is ignored and the stored map and gap are
	/// reused.
	/// </summary>
	public void RefreshInfo(bool b = true)
	{
		SetMapInfo(this.resMap, fGap);
	}

	public void SetMapInfo(ResMap rm, float gap)
	{
		resMap = rm;
		fGap = gap;

		bool isEnable = true;
		string strStoryTx = string.Empty;
		// A big boss entry shows only on the continent of the guild's current big boss; returning
		// early leaves the rest of the entry as it was.
		if (resMap.Mode == eBattleMode.BIGBOSS)
		{
			if (resMap.Continent != Singleton<AccountInfo>.instance.guild.BigBossInfo.iContinent)
			{
				if (gameObject.activeSelf)
					gameObject.SetActive(false);

				return;
			}

			if (!gameObject.activeSelf)
				gameObject.SetActive(true);

			isEnable = Singleton<AccountInfo>.instance.guild.BigBossInfo.IsCanEnter;
			// Story text shows only while the boss status is Find, with the find time from guild
			// info filled into the format.
			if (Singleton<AccountInfo>.instance.guild.BigBossInfo.Status == SBigBossInfo.eStatus.Find)
			{
				strStoryTx = Game.AppendForamtString(Localization.Get(LocKeys.Bigboss_StoryText), Singleton<ResourceManager>.instance.GetResGuildInfo().iBigBossRemainTime_Find);
			}

			Buff_StoryKey.SetOriginalValue(ResGlobalBuff.eClass.Gigantickey_Dec, resMap.AdmissionKey);

			// Big boss entries hide all unit icons and use artwork named from the continent, e.g.
			// continent 2 gives "BigBoss_2".
			for (int index = 0; index < Icons.Length; ++index)
			{
				Icons[index].SetActive(false);
			}

			SpBackGround.spriteName = BigBossBG;
			BtDefault.normalSprite = BigBossBG;
			Game.sharedSB.Length = 0;
			Game.sharedSB.AppendFormat(BigBossImage, resMap.Continent);
			SpBigBoss.spriteName = Game.sharedSB.ToString();
			SpBigBoss.AdjustBaseSize();
			if (!SpBigBoss.cachedGameObject.activeSelf)
				SpBigBoss.cachedGameObject.SetActive(true);
			SpBoss.cachedGameObject.SetActive(false);
		}
		else if (resMap.Mode == eBattleMode.EVENTMAP)
		{
			// The entry hides when the current event is out of time or does not include this map's
			// index.
			if (Singleton<AccountInfo>.instance.stage.IsEventMapTime(Singleton<AccountInfo>.instance.stage.currentEventMap) == false)
			{
				if (gameObject.activeSelf)
					gameObject.SetActive(false);

				return;
			}

			if (!Singleton<ResourceManager>.instance.IsContainEventMap(Singleton<AccountInfo>.instance.stage.currentEventMap.eventID, resMap.Index))
			{
				if (gameObject.activeSelf)
					gameObject.SetActive(false);

				return;
			}

			if (!gameObject.activeSelf)
				gameObject.SetActive(true);

			if (!LbEventTimer.cachedGameObject.activeSelf)
				LbEventTimer.cachedGameObject.SetActive(true);

			strStoryTx = Localization.Get(LocKeys.EventMapStory);

			// Entry needs event time plus story progress above 0 for this continent and
			// difficulty.
			isEnable =
				Singleton<AccountInfo>.instance.stage.IsEventMapTime(Singleton<AccountInfo>.instance.stage.currentEventMap) &&
				Singleton<AccountInfo>.instance.stage.GetStory_SubStage(resMap.Continent, resMap.Difficulty) > 0;

			Buff_StoryKey.SetOriginalValue(ResGlobalBuff.eClass.Storykey_Dec, resMap.AdmissionKey);

			// Stored rather than started here; LateUpdate starts it, and LateUpdate runs only
			// while the entry is active.
			coroutine = CorEventMap();
			if (SpStarCount[0].cachedGameObject.activeSelf)
				SpStarCount[0].cachedGameObject.SetActive(false);

			for (int index = 0; index < Icons.Length; ++index)
			{
				Icons[index].SetActive(false);
			}

			// Event maps keep whatever background sprite is set and copy it to the button's normal
			// sprite.
			BtDefault.normalSprite = SpBackGround.spriteName;

			SpBigBoss.spriteName = Singleton<ResourceManager>.instance.GetEventMapBossImage(Singleton<AccountInfo>.instance.stage.currentEventMap.eventID, resMap.Index);
			SpBigBoss.AdjustBaseSize();
			if (!SpBigBoss.cachedGameObject.activeSelf)
				SpBigBoss.cachedGameObject.SetActive(true);
			SpBoss.cachedGameObject.SetActive(false);
		}
		else
		{
			int highStage = Singleton<AccountInfo>.instance.stage.GetStory_SubStage(resMap.Continent, resMap.Difficulty);
			// A story stage is unlocked when the highest open sub-stage for this continent and
			// difficulty has reached this stage's number.
			isEnable = highStage >= this.resMap.Stage;
			if (resMap.isStoryText)
			{
				strStoryTx = Localization.Get(resMap.StoryTextKey);
			}

			Buff_StoryKey.SetOriginalValue(ResGlobalBuff.eClass.Storykey_Dec, resMap.AdmissionKey);
			// Each slot gets the map's monster index; an index of 0 or below hides that slot.
			for (int idx = 0; idx < Icons.Length; ++idx)
			{
				int iResIndex = resMap.GetMonsterIndex(idx);
				if (iResIndex > 0)
				{
					Icons[idx].SetUnitInfo(iResIndex);
				}
				else
				{
					Icons[idx].SetActive(false);
				}
			}

			SpBoss.cachedGameObject.SetActive(resMap.bIncludedBoss);

			SpBackGround.spriteName = NormalBG;
			BtDefault.normalSprite = NormalBG;
			if (SpBigBoss.cachedGameObject.activeSelf)
				SpBigBoss.cachedGameObject.SetActive(false);
		}

		// Every layout that stays visible ends collapsed at height 120, with bounds marked for
		// remeasuring. The lock overlay shows when the map can't be entered.
		SpBackGround.height = DefaultSize;
		mCalculatedBounds = false;

		goExpand.SetActive(false);
		Go_Lock.SetActive(!isEnable);

		MapName.text = resMap.Name;

		if (resMap.Mode != eBattleMode.EVENTMAP)
		{
			// Example with three star sprites and count 2: full, full, empty. Event maps skip
			// stars and use the timer label instead.
			int count = Singleton<AccountInfo>.instance.stage.GetStageStarCount(rm);
			for (int idx = 0; idx < SpStarCount.Length; ++idx)
			{
				SpStarCount[idx].spriteName = (idx < count ? StarFullImage : StarEmptyImage);
			}

			if (!SpStarCount[0].cachedGameObject.activeSelf)
				SpStarCount[0].cachedGameObject.SetActive(true);

			if (LbEventTimer.cachedGameObject.activeSelf)
				LbEventTimer.cachedGameObject.SetActive(false);

			mainItem.SetItemInfo(resMap.RewardItem);
		}
		else
		{
			mainItem.SetEventItemInfo(resMap.RewardItem);
		}

		// The marker shows on the global gold or exp stage number; if both match, the gold image
		// wins.
		if (rm.Stage == Singleton<ResourceManager>.instance.iGoldStage ||
			rm.Stage == Singleton<ResourceManager>.instance.iExpStage)
		{
			if (!SpGoldExp.cachedGameObject.activeSelf)
				SpGoldExp.cachedGameObject.SetActive(true);

			SpGoldExp.spriteName = (rm.Stage == Singleton<ResourceManager>.instance.iGoldStage ? GoldImage : ExpImage);
		}
		else
		{
			if (SpGoldExp.cachedGameObject.activeSelf)
				SpGoldExp.cachedGameObject.SetActive(false);
		}

		// With story text the body sits at y 1.8 and the label shows. With none the body moves up
		// to y 101 and the label is hidden.
		if (!string.IsNullOrEmpty(strStoryTx))
		{
			goBody.transform.localPosition = vStoryTextPos;
			StoryText.text = strStoryTx;
			StoryText.gameObject.SetActive(true);
		}
		else
		{
			goBody.transform.localPosition = vNotStoryTextPos;
			StoryText.gameObject.SetActive(false);
		}

		// goExpand was just hidden, so this always hides the instant-complete button.
		SetInstantButton();
	}

	/// <summary>
	/// Starts a pending countdown once, then clears it so later frames don't restart it.
	/// </summary>
	void LateUpdate()
	{
		if (coroutine != null)
		{
			StartCoroutine(coroutine);
			coroutine = null;
		}
	}

	/// <summary>
	/// Waits one frame, then each second builds the timer text in the shared StringBuilder: the
	/// remain prefix, whole days if at least 1, then h:m:s if total hours is at least 1, otherwise
	/// m:s. The builder is reset before and after use because other code shares it. The entry hides
	/// and the table repositions when the event is gone or the time is up.
	/// </summary>
	System.Collections.IEnumerator CorEventMap()
	{
		yield return null;

		while (true)
		{
			if (Singleton<AccountInfo>.instance.stage.currentEventMap == null)
			{
				gameObject.SetActive(false);
				grid.repositionNow = true;
				yield break;
			}

			Game.sharedSB.Length = 0;
			Game.sharedSB.Append(Localization.Get(LocKeys.EventMapRemain));

			System.TimeSpan Remain = Singleton<AccountInfo>.instance.stage.currentEventMap.tsRemainTime;
			if (Remain.TotalDays >= 1)
			{
				Game.sharedSB.AppendFormat(Localization.Get(LocKeys.DayFormat), (int)Remain.TotalDays);
				Game.sharedSB.Append(Game.stringSpace);
			}

			if (Remain.TotalHours >= 1)
				Game.sharedSB.AppendFormat(Game.GetTimeFormat(Remain.Hours, Remain.Minutes, Remain.Seconds));
			else if (Remain.TotalSeconds > 0)
				Game.sharedSB.AppendFormat(Game.GetTimeFormat(Remain.Minutes, Remain.Seconds));
			else
			{
				Game.sharedSB.Length = 0;
				this.gameObject.SetActive(false);

				UITable tbl = this.GetComponentInParent<UITable>();
				if (tbl != null)
					tbl.repositionNow = true;
				yield break;
			}

			LbEventTimer.text = Game.sharedSB.ToString();
			Game.sharedSB.Length = 0;

			yield return Game.WaitSeconds_1;
		}
	}

	/// <summary>
	/// Wraps a unit slot whose children are named Icon and BossMark.
	/// </summary>
	public class SimpleUnitIcon
	{
		private static readonly string str_Icon = "Icon";
		private static readonly string str_BossMark = "BossMark";
		UISprite SP_BossMark;
		UISprite SP_Icon;
		GameObject Parent;

		public SimpleUnitIcon(Transform P)
		{
			Parent = P.gameObject;
			Transform T = Parent.transform;
			SP_Icon = T.FindChild(str_Icon).GetComponent<UISprite>();
			SP_BossMark = T.FindChild(str_BossMark).GetComponent<UISprite>();
		}

		public void SetActive(bool b)
		{
			if (Parent.activeSelf != b)
				Parent.SetActive(b);
		}

		/// <summary>
		/// An unknown creature index hides the slot; the boss mark shows only for the Boss type.
		/// </summary>
		public void SetUnitInfo(int iResIndex)
		{
			ResCreature resCre = Singleton<ResourceManager>.instance.GetResCreature(iResIndex);
			if (resCre == null)
			{
				SetActive(false);
				return;
			}
			SP_BossMark.gameObject.SetActive(resCre.Type == ResCreature.eType.Boss);
			SP_Icon.spriteName = resCre.IconName;
			SetActive(true);
		}
	}

	/// <summary>
	/// Shows the map's reward item, with children named Icon, Name and Desc.
	/// </summary>
	public class MainItem
	{
		public static readonly string str_Icon = "Icon";
		public static readonly string str_Name = "Name";
		public static readonly string str_Background = "Background";
		public static readonly string str_Grade = "Grade";
		public static readonly string str_Desc = "Desc";

		private UISprite Icon;
		private UILabel Name;
		private UILabel Desc;
		GameObject Parent;

		public MainItem(Transform tr)
		{
			Parent = tr.gameObject;
			Icon = Parent.transform.FindChild(str_Icon).GetComponent<UISprite>();
			Name = Parent.transform.FindChild(str_Name).GetComponent<UILabel>();
			Desc = Parent.transform.FindChild(str_Desc).GetComponent<UILabel>();
		}

		public void SetActive(bool b)
		{
			if (Parent.activeSelf != b)
				Parent.SetActive(b);
		}

		/// <summary>
		/// Needs both the item and its item set; if either is missing the panel hides. Desc shows
		/// the set's full option text.
		/// </summary>
		public void SetItemInfo(int iIndex)
		{
			ResItem resItem = Singleton<ResourceManager>.instance.GetResItem(iIndex);
			if (resItem == null)
			{
				SetActive(false);
				return;
			}

			ResSetOption option = Singleton<ResourceManager>.instance.GetItemSet(EquipmentInfo.GetItemSetNumber(iIndex));
			if (option == null)
			{
				SetActive(false);
				return;
			}


			Name.text = resItem.Name;
			Icon.spriteName = resItem.IconName;

			if (!Desc.cachedGameObject.activeSelf)
				Desc.cachedGameObject.SetActive(true);

			Desc.text = option.GetFullOptionDesc();

			SetActive(true);
		}

		/// <summary>
		/// Event rewards skip the set lookup and hide Desc.
		/// </summary>
		public void SetEventItemInfo(int index)
		{
			ResItem resItem = Singleton<ResourceManager>.instance.GetResItem(index);
			if (resItem == null)
			{
				SetActive(false);
				return;
			}

			Name.text = resItem.Name;
			Icon.spriteName = resItem.IconName;

			if (Desc.cachedGameObject.activeSelf)
				Desc.cachedGameObject.SetActive(false);

			SetActive(true);
		}
	}
}
