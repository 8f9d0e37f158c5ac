/*
 * Runs the main lobby scene: it builds the 3D lobby map and the top info bar, keeps a static stack
 * of open UI states, and switches menu screens through a ScreenChanger fade. OpenMenu and
 * PopUIStack push or pop SUIState entries and pass the old and new states to the screen changer,
 * which calls CallbackChangedUI to close or destroy the old screen and open the new one. LoadUI
 * instantiates screens from asset bundles on first use and caches them until RemoveUI destroys
 * them. Start launches a coroutine that runs a chain of server refreshes gated by iRefreshStep,
 * and Update finishes the last lobby redraw and handles the Escape key. Because the stack is
 * static it outlives the component, so Start either seeds it with the lobby or rebinds saved
 * callbacks onto the newly loaded screens.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class MainLobbyController :MonoBehaviour
{
	/// <summary>
	/// Prefab asset names passed to GetPrefab by LoadUI, PrecacheUI and Create3DUI; note that
	/// UIShopSummon resolves to the asset "UISummon".
	/// </summary>
	public static class StringKeys
	{
		public static readonly string UIHeroMng = "UIHeroMng";
		public static readonly string UILobby = "UILobby";
		public static readonly string UITopInfo = "UITopInfo";
		public static readonly string UIShopSummon = "UISummon";
		public static readonly string UIWorldMap = "UIWorldMap";
		public static readonly string UIPartyMng = "UIPartyMng";
		public static readonly string UIGuildMng = "UIGuildMng";
		public static readonly string UIGuildRaidMng = "UIGuildRaidMng";
		public static readonly string UISpellHouse = "UISpellHouse";
		public static readonly string UIFriendMng = "UIFriendMng";
		public static readonly string UIArenaMng = "UIArenaMng";
		public static readonly string UITreasureHouse = "UITreasureHouse";
		public static readonly string UIHeroWiki = "UIHeroWiki";
		public static readonly string UITreasureShop = "UITreasureShop";
		public static readonly string UIKabbalahTemple = "UIKabbalahTemple";
		public static readonly string UIConstellationDungeon = "UIConstellationDungeon";
		public static readonly string UIPictorialBook = "UIPictorialBook";
		public static readonly string UIDestinyTemple = "UIDestinyTemple";
		public static readonly string UIKakaoFriendMng = "UIKakaoFriendMng";
		public static readonly string UIFacebookFriendMng = "UIFacebookFriendMng";
		public static readonly string UICreator = "UICreator";
		public static readonly string UIHeroCombine = "UIHeroCombine";
		public static readonly string UIPersonalRaidMng = "UIPersonalRaidMng";
		public static readonly string UIGuildWar = "UIGuildWar";
		public static readonly string UIGuildWarParty = "UIGuildWarParty";
		public static readonly string UILaboratory = "UILaboratory";
		public static readonly string UIGuildWarMap = "UIGuildWarMap";
		public static readonly string UIArenaCup = "UIArenaCup";
		public static readonly string UIArenaCupParty = "UIArenaCupParty";
		public static readonly string UIDeathKnight = "UIDeathKnight";
		public static readonly string UIHeroStatistics = "UIHeroStatistics";
		public static readonly string UIHeroChallengeMng = "UIHeroChallengeMng";

		public static readonly string BundleData = "BundleData/";
		public static readonly string UI3DPrefabName = "UI Root_3D_3_0";
	}

	/// <summary>
	/// Assigned in Awake and cleared in OnDestroy, so mc is null outside the lifetime of a lobby
	/// controller.
	/// </summary>
	protected static MainLobbyController MC;
	public static MainLobbyController mc
	{
		get { return MC; }
	}

	/// <summary>
	/// Navigation history, with the top entry as the visible screen. Start pushes the lobby when
	/// the stack is empty, and PopUIStack never removes the last entry. Being static, it keeps its
	/// entries after this component is gone; OnApplicationQuit sets it to null.
	/// </summary>
	public static Stack<SUIState> StackOpenUI = new Stack<SUIState>(3);

	/// <summary>
	/// Returns NONE when no controller exists or after the stack was nulled at quit; otherwise
	/// returns the state on top of the stack.
	/// </summary>
	public static eUI GetCurrentUI()
	{
		if (mc == null || StackOpenUI == null)
			return eUI.NONE;
		else return StackOpenUI.Peek().state;
	}

	/// <summary>
	/// Cache of instantiated screens keyed by eUI. UI_HERO and UI_FRIENDVIST load the same prefab,
	/// but each key gets its own instance.
	/// </summary>
	Dictionary<eUI, IManagerUI> DicLoadedUI = new Dictionary<eUI, IManagerUI>();
	[HideInInspector] public UITopInfo TopInfo;

	public string BGM = string.Empty;
	public string ui3DPrefabName = string.Empty;

	private ScreenChanger screenChanger;
	private Transform uiRootCamera;

	/// <summary>
	/// iRefreshStep meanings: 0 waits for a refresh callback, 1 means that callback succeeded, 2
	/// means CompleteRefreshEnterLobby is running, 3 waits for Update to redraw the lobby, and 4
	/// means done.
	/// </summary>
	public bool bCompleteRefresh { get { return iRefreshStep == 4; } }
	int iRefreshStep = 0;

	public LobbyMapController2D MapController2D;
	private UILobby mLobby;
	[HideInInspector]
	public UILobby lobby
	{
		// Loads the lobby screen on first access; LoadUI returns the cached instance if one
		// already exists.
		get
		{
			if (mLobby == null)
			{
				mLobby = (UILobby)LoadUI(eUI.UI_LOBBY);
			}
			return mLobby;
		}
		set { mLobby = value; }
	}

	[HideInInspector]
	public EmptyDelegate EscapeFunc;
	/// <summary>
	/// Blocks a second transition while a fade is running. OpenMenu and PopUIStack set it, and only
	/// CallbackChangedUI clears it.
	/// </summary>
	private bool IsProcessingOpen = false;
	private bool IsDestroyed = false;
	private int iGarbageCount = 0;

	/// <summary>
	/// Uses the default 3D prefab name when ui3DPrefabName is empty, then reassigns shaders and
	/// finds the 2D map controller anywhere under the new object.
	/// </summary>
	void Create3DUI()
	{
		GameObject uiObj = null;
		if (String.IsNullOrEmpty(ui3DPrefabName))
			uiObj = GameObject.Instantiate(GetPrefab(AssetBundleNames.UILobby, StringKeys.UI3DPrefabName)) as GameObject;
		else
			uiObj = GameObject.Instantiate(GetPrefab(AssetBundleNames.UILobby, ui3DPrefabName)) as GameObject;
		LoadingController.ReassignShaders(uiObj);
		MapController2D = Utility.Game.SearchForComponent<LobbyMapController2D>(uiObj);
	}

	void Awake()
	{
		Create3DUI();

		MC = this;

		// The UI camera transform must be found here, because PrecacheUI and LoadUI in Start
		// parent every screen under it.
		GameObject obj = GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera);
		if (obj != null) uiRootCamera = obj.transform;

		Utility.Screen.InitUIResolutionScale();

		screenChanger = ScreenChanger.GetScreenChanger();
		screenChanger.StartScreenChanger(null);

		if (TutorialManager.isTutorial)
			Singleton<TutorialManager>.instance.Blocker.Reset();
	}


	void Start()
	{
		// Restores normal game speed and a 0.02 s physics step.
		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = 0.02f;

		LoadingController.ReassignShaders();
		// The top bar must exist before CallbackChangedUI runs below, because that callback calls
		// TopInfo.ChangedUI.
		PrecacheUI();

		Singleton<DownloadLoadingImageManager>.instance.Clear();
		System.GC.Collect();

		// On a fresh entry the lobby is pushed and opened directly, with NONE as the old state so
		// nothing gets closed. Otherwise the kept stack is rebound and its top screen is reopened.
		if (StackOpenUI.Count <= 0)
		{
			SUIState GotoState = new SUIState(eUI.UI_LOBBY, null, false);
			StackOpenUI.Push(GotoState);
			CallbackChangedUI(GotoState, new SUIState(eUI.NONE, null, false));
		}
		else
		{
			ReconnectDelegate();
			SUIState newState = StackOpenUI.Peek();
			LoadUI(newState.state);
			CallbackChangedUI(newState, new SUIState(eUI.NONE, null, false));
		}

		// Current music is stopped only when this scene defines its own BGM; the lobby BGM is set
		// and played in both cases.
		if (!String.IsNullOrEmpty(BGM))
		{
			Singleton<MusicManager>.instance.StopAllMusic(1.0f);
		}
		Singleton<MusicManager>.instance.SetLobbyBGM(BGM);
		Singleton<MusicManager>.instance.PlayLobbyBGM();

		StartCoroutine(CorStartRefreshEnterLobby());
	}

	/// <summary>
	/// ToArray lists the top entry first, so walking it backwards pushes the bottom entry first and
	/// keeps the order. For example, {WORLD_MAP, LOBBY} pushes LOBBY and then WORLD_MAP. Each saved
	/// specialFunc is rebound by method name onto the freshly loaded screen for its state. If no
	/// matching method exists, CreateDelegate throws ArgumentException, the delegate is dropped,
	/// and plain OpenUI/CloseUI is used instead.
	/// </summary>
	private void ReconnectDelegate()
	{
		SUIState[] tempQueue = StackOpenUI.ToArray();
		StackOpenUI.Clear();
		for (int i = tempQueue.Length - 1; i >= 0; i--)
		{
			if (tempQueue[i].specialFunc != null)
			{
				BoolDelegate del;
				try
				{
					del = (BoolDelegate)Delegate.CreateDelegate(typeof(BoolDelegate), GetUI(tempQueue[i].state), tempQueue[i].specialFunc.Method.Name, true);
				}
				catch (ArgumentException)
				{
					del = null;
				}
				tempQueue[i].specialFunc = del;
			}
			StackOpenUI.Push(tempQueue[i]);
		}
	}

	void Update()
	{
		// Escape is ignored while buttons are disabled, the waiting indicator plays, a tutorial
		// runs, or the destiny box is gambling.
		if (!UIButton.DisableAll && !WaitingIndicator.PlayIndicator && !TutorialManager.isTutorial && !Popup_DestinyRandomBox.isGambling)
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// The topmost prefab popup gets the back key first. Next comes any EscapeFunc
				// override. Then the stack is popped, and the exit confirmation appears when
				// PopUIStack declines.
				if (Singleton_PrefabUI_Count.PressBackKeyLastPrefabUI()) { }
				else
				{
					if (EscapeFunc != null)
					{
						EscapeFunc();
						return;
					}
					else
					{
						if (!PopUIStack())
						{
							Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, MessageBoxCallback_ExitGame, string.Empty, Localization.Get(LocKeys.Msg_ExitGame));
							return;
						}
					}
				}
			}
		}

		// Final refresh stage. When the lobby is on top, its panel and account name are refreshed
		// only once its object is active in the hierarchy, after the fade has opened it. Any other
		// screen moves straight to step 4.
		if (iRefreshStep == 3)
		{
			if (StackOpenUI.Peek().state == eUI.UI_LOBBY)
			{
				if (lobby.cachedGameObject.activeInHierarchy)
				{
					lobby.UpdateRight();
					lobby.uiAccount.UpdateName();

					iRefreshStep = 4;
				}
			}
			else
			{
				iRefreshStep = 4;
			}
		}
	}

	void MessageBoxCallback_ExitGame(bool bResult)
	{
		if (bResult)
		{
			Application.Quit();
		}
	}

	void OnDestroy()
	{
		MC = null;
	}

	void OnApplicationQuit()
	{
		StackOpenUI = null;
	}

	/// <summary>
	/// The lock check runs before the transition guard, so a locked screen shows its popup even
	/// during a fade. The screen is loaded before the push so the instance exists when the fade
	/// callback opens it. With bDonDestroyPreviosUI set, the previous screen is only closed and
	/// stays cached.
	/// </summary>
	public void OpenMenu(eUI uiType, BoolDelegate InActivate = null, bool bDonDestroyPreviosUI = false)
	{
		if (!CheckUnLockContents(uiType))
		{
			Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Localization.Get(LocKeys.ContentsForceLock));
			return;
		}

		if (IsProcessingOpen) return;
		IsProcessingOpen = true;

		LoadUI(uiType);

		PushUItack(uiType, InActivate, bDonDestroyPreviosUI, 0.2f, 0.05f);

		// An ad plays 0.5 s after opening, only when the version config show type is 1 and its
		// target UI equals the opened one.
		if (Singleton<VersionChecker>.instance.vungleShowType == 1 &&
			Singleton<VersionChecker>.instance.vungleShowUIType != eUI.NONE &&
			Singleton<VersionChecker>.instance.vungleShowUIType == uiType)
		{
			StartCoroutine(DelayPlayAd());
		}
	}

	private IEnumerator DelayPlayAd()
	{
		yield return new WaitForSeconds(0.5f);

		Vungle.playAd(Singleton<VersionChecker>.instance.isVungleShowOnce, false, string.Empty, 6);
	}

	/// <summary>
	/// The new state is pushed before the fade starts, so GetCurrentUI already reports the target
	/// screen during the transition.
	/// </summary>
	private void PushUItack(eUI uiType, BoolDelegate InActivate, bool bDonDestroyPreviosUI, float fFadeTime, float fSleepTime)
	{
		if (StackOpenUI.Count < 1)
			return;

		SUIState oldUI = StackOpenUI.Peek();
		SUIState gotoUI = new SUIState(uiType, InActivate, bDonDestroyPreviosUI);

		StackOpenUI.Push(gotoUI);

		screenChanger.ChangeUI(CallbackChangedUI, gotoUI, oldUI, fFadeTime, fSleepTime);
	}

	/// <summary>
	/// Runs when the screen changer finishes a swap. A state with a specialFunc handles opening and
	/// closing itself, called with true or false. The old screen is destroyed unless it is the
	/// lobby, the new state asked to keep it, or both states share a type, since then the instance
	/// about to open would be the one destroyed. For example, opening UI_PARTY with keep=true over
	/// WORLD_MAP only closes the map. Popping back passes WORLD_MAP with keep cleared, so the party
	/// screen is removed.
	/// </summary>
	void CallbackChangedUI(SUIState NewUI, SUIState OldUI)
	{
		if (OldUI.state != eUI.NONE)
		{
			IManagerUI oldIUI = GetUI(OldUI.state);

			if (OldUI.specialFunc == null)
				oldIUI.CloseUI(NewUI.DontDestroyPreviosUI);
			else
				OldUI.specialFunc(false);

			if (OldUI.state != eUI.UI_LOBBY && NewUI.DontDestroyPreviosUI == false && OldUI.state != NewUI.state)
				RemoveUI(OldUI.state);
		}

		IManagerUI newIUI = GetUI(NewUI.state);

		// The 2D lobby map is shown only while the lobby is the active screen.
		if (NewUI.state != eUI.UI_LOBBY)
			MapController2D.CloseUI();
		else
			MapController2D.OpenUI();

		if (NewUI.specialFunc == null)
			newIUI.OpenUI();
		else
			NewUI.specialFunc(true);

		TopInfo.ChangedUI(NewUI.state);
		IsProcessingOpen = false;

		// 화면 전환 후 메모리 한번 정리.
		LoadingController.GarbageCollect(false);
	}

	/// <summary>
	/// Refuses to pop when only one entry is left or a transition is running. An optional
	/// changeCallback is added to the multicast delegate, so it runs after CallbackChangedUI.
	/// </summary>
	public bool PopUIStack(float fFadeTime = 0.2f, float fSleepTime = 0.05f, UIChangerDelegate changeCallback = null)
	{
		if (StackOpenUI.Count <= 1)
		{
			return false;
		}

		if (IsProcessingOpen) return false;
		IsProcessingOpen = true;

		UIChangerDelegate changeComplate = CallbackChangedUI;
		if (changeCallback != null)
		{
			changeComplate += changeCallback;
		}

		Singleton<SoundManager>.instance.Active(null, SoundKeys.sound_lobby_touch_close, eSoundType.SoundsUI);

		SUIState currentState = StackOpenUI.Pop();
		SUIState nextState = StackOpenUI.Peek();
		// Clearing the flag on the state passed as the new UI lets CallbackChangedUI destroy the
		// popped screen, unless that screen is the lobby.
		nextState.DontDestroyPreviosUI = false;

		screenChanger.ChangeUI(changeComplate, nextState, currentState, fFadeTime, fSleepTime);

		return true;
	}

	/// <summary>
	/// Looks for a lock-content entry whose name matches the eUI name. Screens with no matching
	/// entry throw during parsing and count as unlocked.
	/// </summary>
	private bool CheckUnLockContents(eUI ui)
	{
		ResLockContents.eContents type;
		try
		{
			type = (ResLockContents.eContents)Utility.Game.ParseToEnum<ResLockContents.eContents>(ui.ToString(), true);
		}
		catch (Exception)
		{
			return true;
		}

		return Singleton<ResourceManager>.instance.CheckContentsUnlock(type);
	}

	/// <summary>
	/// The top bar is created once, parented to the UI camera, and given a reset local transform.
	/// </summary>
	void PrecacheUI()
	{
		GameObject TopInfoObj = GameObject.Instantiate(GetPrefab(AssetBundleNames.UILobby, StringKeys.UITopInfo)) as GameObject;
		Transform TopRedObjTrans = TopInfoObj.transform;
		TopRedObjTrans.parent = uiRootCamera;
		TopRedObjTrans.localPosition = Vector3.zero;
		TopRedObjTrans.localRotation = Quaternion.identity;
		TopRedObjTrans.localScale = Vector3.one;
		TopInfo = TopInfoObj.GetComponent<UITopInfo>();
	}

	/// <summary>
	/// Returns the cached instance when present. Otherwise it picks the bundle and prefab for the
	/// type, parents the instance under the UI camera with a reset transform, and deactivates it
	/// until CallbackChangedUI opens it.
	/// </summary>
	IManagerUI LoadUI(eUI uiType)
	{
		if (DicLoadedUI.ContainsKey(uiType))
			return DicLoadedUI[uiType];

		UnityEngine.Object uiPref = null;

		switch (uiType)
		{
			case eUI.UI_LOBBY: uiPref = GetPrefab(AssetBundleNames.UILobby, StringKeys.UILobby); break;
			case eUI.UI_HERO:
			case eUI.UI_FRIENDVIST: uiPref = GetPrefab(AssetBundleNames.UIHeroMng, StringKeys.UIHeroMng); break;
			case eUI.UI_HERO_SUMMON: uiPref = GetPrefab(AssetBundleNames.UIShopSummon, StringKeys.UIShopSummon); break;
			case eUI.UI_WORLD_MAP: uiPref = GetPrefab(AssetBundleNames.UIWorldMap, StringKeys.UIWorldMap); break;
			case eUI.UI_PARTY: uiPref = GetPrefab(AssetBundleNames.UIWorldMap, StringKeys.UIPartyMng); break;
			case eUI.UI_GUILD: uiPref = GetPrefab(AssetBundleNames.UIGuild, StringKeys.UIGuildMng); break;
			case eUI.UI_GUILDRAID: uiPref = GetPrefab(AssetBundleNames.UIGuild, StringKeys.UIGuildRaidMng); break;
			case eUI.UI_SPELL_HOUSE: uiPref = GetPrefab(AssetBundleNames.UISpell, StringKeys.UISpellHouse); break;
			case eUI.UI_FRIENDS: uiPref = GetPrefab(AssetBundleNames.UIFriend, StringKeys.UIFriendMng); break;
			case eUI.UI_ARENA: uiPref = GetPrefab(AssetBundleNames.UIArena, StringKeys.UIArenaMng); break;
			case eUI.UI_TREASURE_HOUSE: uiPref = GetPrefab(AssetBundleNames.UITreasure, StringKeys.UITreasureHouse); break;
			case eUI.UI_HERO_WIKI: uiPref = GetPrefab(AssetBundleNames.UIHeroMng, StringKeys.UIHeroWiki); break;
			case eUI.UI_HERO_STATISTICS: uiPref = GetPrefab(AssetBundleNames.UIHeroMng, StringKeys.UIHeroStatistics); break;
			case eUI.UI_TREASURE_SHOP: uiPref = GetPrefab(AssetBundleNames.UIShop, StringKeys.UITreasureShop); break;
			case eUI.UI_ACCOUNT_SKILL: uiPref = GetPrefab(AssetBundleNames.UIKabbalahTemple, StringKeys.UIKabbalahTemple); break;
			case eUI.UI_STAR_DUNGEON: uiPref = GetPrefab(AssetBundleNames.UIConstellation, StringKeys.UIConstellationDungeon); break;
			case eUI.UI_PICTORIAL_BOOK: uiPref = GetPrefab(AssetBundleNames.UIHeroMng, StringKeys.UIPictorialBook); break;
			case eUI.UI_DESTINY_TEMPLE: uiPref = GetPrefab(AssetBundleNames.UIDestinyTemple, StringKeys.UIDestinyTemple); break;
			case eUI.UI_KAKAOFRIEND: uiPref = GetPrefab(AssetBundleNames.UIKakaoFriend, StringKeys.UIKakaoFriendMng); break;
			case eUI.UI_FACEBOOK_FRIEND: uiPref = GetPrefab(AssetBundleNames.UIFacebookFriend, StringKeys.UIFacebookFriendMng); break;
			case eUI.UI_CREATOR: uiPref = GetPrefab(AssetBundleNames.UICommon, StringKeys.UICreator); break;
			case eUI.UI_HERO_COMBINE: uiPref = GetPrefab(AssetBundleNames.UIHeroCombine, StringKeys.UIHeroCombine); break;
			case eUI.UI_PERSONALRAID: uiPref = GetPrefab(AssetBundleNames.UIPersonalRaid, StringKeys.UIPersonalRaidMng); break;
			case eUI.UI_GUILDWAR: uiPref = GetPrefab(AssetBundleNames.UIGuildWar, StringKeys.UIGuildWar); break;
			case eUI.UI_GUILDWAR_PARTY: uiPref = GetPrefab(AssetBundleNames.UIGuildWar, StringKeys.UIGuildWarParty); break;
			case eUI.UI_LABORATORY: uiPref = GetPrefab(AssetBundleNames.UILaboratory, StringKeys.UILaboratory); break;
			case eUI.UI_ARENA_CUP: uiPref = GetPrefab(AssetBundleNames.UIArenaCup, StringKeys.UIArenaCup); break;
			case eUI.UI_ARENA_CUP_PARTY: uiPref = GetPrefab(AssetBundleNames.UIArenaCup, StringKeys.UIArenaCupParty); break;
			case eUI.UI_DEATH_KNIGHT: uiPref = GetPrefab(AssetBundleNames.UIDeathKnight, StringKeys.UIDeathKnight); break;
			case eUI.UI_HERO_CHALLENGE: uiPref = GetPrefab(AssetBundleNames.UIHeroChallenge, StringKeys.UIHeroChallengeMng); break;
            default : break;
		}

		GameObject uiPrefObj = GameObject.Instantiate(uiPref) as GameObject;

		Transform uiTrans = uiPrefObj.transform;
		uiTrans.parent = uiRootCamera;
		uiTrans.localPosition = Vector3.zero;
		uiTrans.localRotation = Quaternion.identity;
		uiTrans.localScale = Vector3.one;

		IManagerUI retnIUI = uiPrefObj.GetComponent<IManagerUI>();

		uiPrefObj.SetActive(false);

		DicLoadedUI.Add(uiType, retnIUI);

		return retnIUI;
	}

	/// <summary>
	/// Loads the screen on demand. Returns null only if loading did not register an entry.
	/// </summary>
	public IManagerUI GetUI(eUI uiType)
	{
		if (DicLoadedUI.ContainsKey(uiType))
			return DicLoadedUI[uiType];

		LoadUI(uiType);

		if (DicLoadedUI.ContainsKey(uiType))
			return DicLoadedUI[uiType];

		return null;
	}

	/// <summary>
	/// The entry is removed from the cache before the object is destroyed, so a later GetUI or
	/// LoadUI builds a fresh instance.
	/// </summary>
	public void RemoveUI(eUI uiType)
	{
		if (DicLoadedUI.ContainsKey(uiType))
		{
			MonoBehaviour unLoadObject = (MonoBehaviour)DicLoadedUI[uiType];

			DicLoadedUI.Remove(uiType);

			GameObject.DestroyImmediate(unLoadObject.gameObject);
		}
	}

	/// <summary>
	/// Stores the map and battle mode in SceneController before opening the party screen, and keeps
	/// the calling screen alive underneath it.
	/// </summary>
	public void OpenBattlePartyMng(ResMap resMap, eBattleMode partyType, eUI PartyUI = eUI.UI_PARTY)
	{
		LoadUI(PartyUI);
		SceneController.SetMapInfo(resMap, partyType);
		OpenMenu(PartyUI, null, true);
	}

	/// <summary>
	/// Runs only when a dll URL is configured. It downloads when no bytes are held, or when a
	/// positive dllDownloadCount is exceeded by the use count; otherwise it counts one more use.
	/// With dllDownloadCount 3 and count reset to 0, the next four entries raise count to 4, and
	/// the fifth entry downloads again. A value of 0 disables this count-based refresh.
	/// </summary>
	IEnumerator CorStartGameManagerInterface()
	{
		if (!String.IsNullOrEmpty(Singleton<VersionChecker>.instance.dllURL))
		{
			if (CalculateGameManager.instance.bytes == null || (Singleton<VersionChecker>.instance.dllDownloadCount > 0 && CalculateGameManager.instance.count > Singleton<VersionChecker>.instance.dllDownloadCount))
			{
				int iTryCount = 0;
				while (true)
				{
					iTryCount++;
					using (WWW www = new WWW(Singleton<VersionChecker>.instance.dllURL))
					{
						yield return www;

						if (!String.IsNullOrEmpty(www.error))
						{
							// Up to six attempts are made. After the sixth failure it throws if
							// nothing was ever downloaded, and otherwise keeps the earlier bytes.
							if (CalculateGameManager.instance.bytes == null && iTryCount > 5)
								throw new System.DllNotFoundException(Singleton<VersionChecker>.instance.dllURL + " : " + www.error);
							else if (iTryCount > 5)
								break;
						}
						else
						{
							CalculateGameManager.instance.bytes = www.bytes;
							CalculateGameManager.instance.count = 0;
							break;
						}
					}
				}
			}
			else
				CalculateGameManager.instance.count++;
		}
		yield return null;
	}

	/// <summary>
	/// Input is blocked while the calculation module is prepared. Then each server step resets
	/// iRefreshStep to 0, passes NextRefreshStep as its callback, and polls every 0.1 s, so a
	/// failed reply leaves the coroutine waiting.
	/// </summary>
	IEnumerator CorStartRefreshEnterLobby()
	{
		Singleton_AssetUI<WaitingIndicator>.instance.ForceBlock();

		yield return StartCoroutine(CorStartGameManagerInterface());
		yield return StartCoroutine(CalculateGameManager.instance.GetCalculateGame().WhySoSerious());

		yield return new WaitForSeconds(0.1f);

		Singleton_AssetUI<WaitingIndicator>.instance.ForceRelease();

		iRefreshStep = 0;
		// The guild uid is captured before the main lobby call, so the guild refresh can be told
		// whether the reply changed it.
		System.Int64 OldGuildUid = Singleton<AccountInfo>.instance.guild.uid;
		NetWork_MainLobbyCall MainCall = (NetWork_MainLobbyCall)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_MAINLOBBY_CALL, NextRefreshStep, 0f);
		MainCall.Send(0);
		while (iRefreshStep == 0)
			yield return new WaitForSeconds(0.1f);

		iRefreshStep = 0;
		Network_Splash_Info SplashCall = (Network_Splash_Info)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_SPLASH_INFO, NextRefreshStep, 0f);
		SplashCall.Send(Utility.Game.LanguageConfig);
		while (iRefreshStep == 0)
			yield return new WaitForSeconds(0.1f);

		LoadingScreenAd.LoadingScreenAdManager.instance.PrecacheImages();
		LoadingScreenAd.LoadingScreenAdManager.instance.TryClearCache();


		iRefreshStep = 0;
		Singleton<AccountInfo>.instance.RefreshGuildData((Singleton<AccountInfo>.instance.guild.uid != OldGuildUid), NextRefreshStep);
		while (iRefreshStep == 0)
			yield return new WaitForSeconds(0.1f);

		iRefreshStep = 0;
		Singleton<AccountInfo>.instance.RefreshFriendsData(false, NextRefreshStep);
		while (iRefreshStep == 0)
			yield return new WaitForSeconds(0.1f);

		iRefreshStep = 0;
		// The event map request has no callback and is not awaited before completion.
		Network_Load_Event_Map EventMap = (Network_Load_Event_Map)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_LOAD_EVENT_MAP, null, 0f);
		EventMap.Send();


		CompleteRefreshEnterLobby();
	}

	/// <summary>
	/// Only a successful reply advances the step; any error code leaves it at 0.
	/// </summary>
	void NextRefreshStep(ErrorCode Code)
	{
		if (Code != ErrorCode.NONE)
			return;

		iRefreshStep = 1;
	}

	public void CompleteRefreshEnterLobby()
	{
		iRefreshStep = 2;

		MapController2D.UpdateMapObject(eUI.UI_HERO_COMBINE);
		MapController2D.UpdateMapObject(eUI.UI_GUILD);

		// With no state on the stack, there is nothing to redraw, so refresh is marked complete
		// right away.
		if (StackOpenUI.Count < 1) { iRefreshStep = 4; return; }

		if (StackOpenUI.Peek().state == eUI.UI_LOBBY)
		{
			// The arena cup button is toggled only when its visibility differs from the account
			// flag, and the grid is then repositioned.
			if (lobby.BtArenaCup.cachedGameObject.activeSelf != Singleton<AccountInfo>.instance.IsShowArenaCup)
			{
				lobby.BtArenaCup.cachedGameObject.SetActive(Singleton<AccountInfo>.instance.IsShowArenaCup);
			}

			lobby.BottomRightGrid.repositionNow = true;
		}

		UpdateHaveMailBox();

		Singleton<AccountInfo>.instance.ShowPopupRewardable();

		if (TutorialManager.isTutorial)
			Singleton<TutorialManager>.instance.StartTutorial();

		if (!TutorialManager.isTutorial && !TutorialManager.isScenario)
		{
			Singleton<RedFrescaInfo>.instance.CheckRedFresca(ResRedFrescaCondition.eAction.MainLobby);
			Singleton<RedFrescaInfo>.instance.CheckRedFresca(ResRedFrescaCondition.eAction.FirstMainLobby);
		}

		// Step 3 hands off the final lobby redraw to Update.
		iRefreshStep = 3;
	}

	public void UpdateHaveMailBox()
	{
		// Guards calls made before PrecacheUI has created the top bar.
		if (TopInfo == null)
			return;

		TopInfo.UpdateHaveMailBox();
	}

	public void DoVisitUser(System.Int64 target_user_seq, int target_user_db_index)
	{
		// Visiting your own account is ignored.
		if (Singleton<NetWorkObject>.instance.m_UserSeq == target_user_seq)
			return;

		NetWork_Visit_User pakcet = (NetWork_Visit_User)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_VISIT_USER, NetLoadVisitUser, 0f);
		pakcet.Send(target_user_seq, target_user_db_index);
	}

	void NetLoadVisitUser(ErrorCode Code)
	{
		if (Code == ErrorCode.NONE)
		{
			// The visit flag is set before the hero screen opens under UI_FRIENDVIST, and the
			// previous screen is kept so it can be returned to.
			UIHeroMngMain.IsVisit = true;

			mc.OpenMenu(eUI.UI_FRIENDVIST, null, true);
		}
	}

	/// <summary>
	/// Every lobby prefab loads through ResourceManager with the shared extension key.
	/// </summary>
	UnityEngine.Object GetPrefab(string bundleName, string assetName)
	{
		return ResourceManager.LoadData<UnityEngine.Object>(bundleName, assetName, ResourceManager.StringKeys.ext, false);
	}


}
