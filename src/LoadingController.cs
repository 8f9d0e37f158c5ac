/*
 * Runs a scene change through a dedicated loading scene. A caller stores the target map with
 * SetLoadSceneInfo and loads the Loading scene. Awake then builds the loading UI and picks its
 * image, and Start fades in. When the fade-in completes, three coroutines run side by side: the
 * async scene load (held before activation), mesh preloading, and a binary download. StartMapLoad
 * waits on the flags the other two set, then requests account data; its callback fades out, and
 * EndLoad activates the scene and destroys this object. The static map and scene name carry the
 * target across the scene change, and Update shows the combined progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour
{
	/// <summary>
	/// Bundle group name passed as the first argument to CustomAssetBundleManager.LoadLevel before
	/// every scene load here.
	/// </summary>
	public static readonly string Scenes = "scenes";
	public static readonly string MainLobbyScene = "MainLobby";
	public static readonly string LoadingScene = "Loading";
	public static readonly string TitleScene = "Title";
	/// <summary>
	/// Image name treated as a marker: UpdateLoadingImage shows the hero loading UI for it instead
	/// of setting a background sprite.
	/// </summary>
	public static readonly string Hero_Loading_Page = "Hero_Page";
	private UILoading loadingUI;

	/// <summary>
	/// Stays null until StartMapLoad starts the async load, so Update skips progress until then.
	/// </summary>
	public AsyncOperation ao;
	/// <summary>
	/// Set once StartMapLoad finishes its work; after that Update stops writing the progress bar.
	/// </summary>
	private bool bIsLoaded = false;
	private bool bIsStartedFadeIn = false;
	private ScreenChanger screenChanger;

	/// <summary>
	/// Static so it survives the scene change; null means the target is the main lobby, and Awake
	/// and StartLoadMeshes branch on that.
	/// </summary>
	public static ResMap LoadMapInfo = null;
	/// <summary>
	/// Null or empty falls back to the main lobby in StartMapLoad; EndLoad empties it after
	/// activation.
	/// </summary>
	private static string LoadSceneName = null;
	// AssetBundle관련
	private bool bDownloadedDYN = false;
	
	/// <summary>
	/// Counts unforced GarbageCollect calls since the last real cleanup.
	/// </summary>
	public static int sGarbageCount = 0;
	
	/// <summary>
	/// True from SetLoadSceneInfo until EndLoad finishes.
	/// </summary>
	public static bool isDirty = false;
	
	/// <summary>
	/// Cleans up only when forced or when the counter passes garbageCycle; with garbageCycle 3, the
	/// fourth unforced call cleans up and resets the counter to 0.
	/// </summary>
	public static void GarbageCollect(bool bForce = false)
	{
		++sGarbageCount;
		if (bForce || sGarbageCount > Singleton<VersionChecker>.instance.garbageCycle)
		{
			UniWebViewPlugin.CleanCache("WebView");
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			sGarbageCount = 0;		
		}
	}
	
	/// <summary>
	/// Re-resolves each shared material's shader by its own name through Shader.Find, for every
	/// renderer under go. Here the try wraps the whole material loop, so an exception skips that
	/// renderer's remaining materials.
	/// </summary>
	public static void ReassignShaders(GameObject go)
	{		
		Renderer[] ren = go.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < ren.Length; ++i)
		{
			Material[] mts = ren[i].sharedMaterials;
			try
			{
				for (int j = 0; j < mts.Length; ++j)
				{
					// Empty material slots are skipped.
					if (mts[j] == null)
						continue;
					mts[j].shader = Shader.Find(mts[j].shader.name);
				}
			}
			catch (System.Exception) { }
		}
	}
	
	/// <summary>
	/// Scene-wide variant over every Renderer from FindObjectsOfType; its try is per material, so
	/// one failure skips only that material.
	/// </summary>
	public static void ReassignShaders()
	{		
		Renderer[] ren = GameObject.FindObjectsOfType<Renderer>();
		for (int i = 0; i < ren.Length; ++i)
		{
			Material[] mts = ren[i].sharedMaterials;
			for (int j = 0; j < mts.Length; ++j)
			{
				try
				{				
					if (mts[j] != null)
						mts[j].shader = Shader.Find(mts[j].shader.name);
				}
				catch (System.Exception) { }				
			}
		}
	}	

	/// <summary>
	/// Reused across loads: iTotalCount marks how many entries are valid, so entries from an
	/// earlier load past that count stay but are never read.
	/// </summary>
	private static List<int> PreLoadUnitIndices = new List<int>();
	private static int iTotalCount = 0;

	// DB 값이 있는 경우가 많으니. 상수로 처리.
	public static readonly string prefab_UILoading = "UILoading";



    /// <summary>
    /// 튜토리얼 모드식으로 바로 타운 씬로드 
    /// </summary>
    public static void DirectlyMoveToMainLobby()
    {
		// Goes to the lobby with a synchronous load, skipping the loading scene and this
		// controller's flow.
		Singleton<CustomAssetBundleManager>.instance.LoadLevel(LoadingController.Scenes, LoadingController.MainLobbyScene);
		SceneManager.LoadScene(LoadingController.MainLobbyScene);
	}
	
	/// <summary>
	/// 왜 이 함수가 LobbyPage에 있었지?
	/// </summary>
	public static void DirectlyMoveToTutorial()
	{
		Singleton<MusicManager>.instance.StopAllMusic(1f);

		// 바뀔 씬정보 설정 (튜토리얼 매치 맵으로)
		SceneController.SetMapInfo(Singleton<ResourceManager>.instance.GetResMap(1000), eBattleMode.TUTORIAL);
		// The map must be stored before the Loading scene loads, because the new controller's
		// Awake reads LoadMapInfo.
		Singleton<CustomAssetBundleManager>.instance.LoadLevel(LoadingController.Scenes, LoadingController.LoadingScene);
		LoadingController.SetLoadSceneInfo(SceneController.MapInfo);
		SceneManager.LoadScene(LoadingController.LoadingScene);
	}

	public static void SetLoadSceneInfo(ResMap rm)
	{
		LoadMapInfo = rm;
		// A null map means the main lobby is the target.
		if (rm == null)
			LoadSceneName = MainLobbyScene;
		else
			LoadSceneName = rm.SceneName;		
		isDirty = true;
	}

    /// <summary>
    /// 프리팹 생성만, 나머지 처리는 Start에서
    /// UIPanel 배치 문제때문에 1프레임 늦게 해야 할 필요성 생김.
    /// </summary>
    private void PreloadLoadingUI()
    {
        // 구관은 UIRoot에 UILoading 프리팹을 인스턴스
        GameObject uiRoot = GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera);
        // The loading UI is parented under the object tagged as the UI camera.
        Transform parent = uiRoot.transform;

        // 신관(분리) UILoading 프리팹을 현 스크립트에 인스턴스.
        Object prefab = GetPrefab_UILoading();
        GameObject obj = Instantiate(prefab) as GameObject;
        obj.name = LoadingController.prefab_UILoading;
        Transform t = obj.transform;
        // The local transform is reset so the instance sits at its parent's origin at unit scale.
        t.parent = parent;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;

        loadingUI = obj.GetComponent<UILoading>();
    }

    // Use this for initialization
    private void Awake()
    {
        // 왜 로딩 컨트롤러가 로딩UI를 가지고 있는지 이유를 모르겠음..
        // 분리 관련 일처리.
        PreloadLoadingUI();

        // Starts at zero; Update later keeps the bar at 0.05 or above.
        loadingUI.Progress.value = 0.0f;

        // Pools and caches from the previous scene are cleared before a collection, so the
        // collection can reclaim them.
        Singleton_PrefabUI_Count.Clear();
        Singleton<SoundManager>.instance.ClearUnused();
        Skill.TargetElementPool.Reset();

		System.GC.Collect();
        // 현재 씬 발리거 안되게 한다. 
        DontDestroyOnLoad(this.gameObject);

		// For a map, its outro image is stored for the next loading screen and its intro image is
		// shown now; when returning to the lobby, the stored outro image is shown.
		if (LoadMapInfo != null)
		{
			UILoading.PrevSpriteName = Singleton<ResourceManager>.instance.GetLoadingImage(LoadMapInfo.OutroLoadingImgIndex);
			UpdateLoadingImage(Singleton<ResourceManager>.instance.GetLoadingImage(LoadMapInfo.IntroLoadingImgIndex));
		}
		else
			UpdateLoadingImage(UILoading.PrevSpriteName);
	}
	
	/// <summary> 로딩 화면 바뀌는 루틴 분리. 
    /// 로딩씬 리소스 DB 로딩
    /// </summary>
    private void UpdateLoadingImage(string InLoadingImage)
    {
		// An ad URL takes priority: when one exists, the background sprite is hidden and the
		// downloaded texture is shown instead.
		string InadURL = LoadingScreenAd.LoadingScreenAdManager.instance.GetURLAdScreen(SceneController.Mode, LoadMapInfo != null);
		if(!string.IsNullOrEmpty(InadURL))
		{
			if(loadingUI.SpBackGround.cachedGameObject.activeSelf)
			{
				loadingUI.SpBackGround.cachedGameObject.SetActive(false);
			}
			
			loadingUI.dliTexture.url = InadURL;
			loadingUI.dliTexture.gameObject.SetActive(true);
		}
		// 광고 이미지가 없다면
		else
		{
			Singleton<DownloadLoadingImageManager>.instance.Clear();
			
			if(InLoadingImage == LoadingController.Hero_Loading_Page)
			{
				// The hero UI is created on first use only.
				if(loadingUI.loadingHeroUI == null)
				{
					loadingUI.PreloadLoadingHeroUI();
				}
				
				if(loadingUI.SpBackGround.cachedGameObject.activeSelf)
					loadingUI.SpBackGround.cachedGameObject.SetActive(false);
				
				loadingUI.loadingHeroUI.SetHeroLoadingUI();
			}
			else
			{
				loadingUI.SpBackGround.spriteName = InLoadingImage;
			}
		}
    }
	
	private void Start()
	{
		// Restores normal time (a fixed step of 0.02 s is 50 physics steps per second) in case the
		// previous scene changed it.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		
		Singleton<MusicManager>.instance.StopAllMusic(1f);
		
		//이부분이 좀 느리다. 메모리를 늘릴 수 있는 정식적인 예외처리.
		screenChanger = ScreenChanger.GetScreenChanger();
        // No loading starts until this fade-in callback fires.
        screenChanger.StartScreenChanger(new EmptyDelegate(CompletedFadeIn));
		
        // 로딩씬에 이동시, 화면에 보여지는 로딩팁 설정.
		loadingUI.initLoadingTip();
	}

	private void CompletedFadeIn()
	{
		// These run concurrently; StartMapLoad coordinates by waiting on bIsEndLoadMeshes and
		// bDownloadedDYN.
		base.StartCoroutine(StartMapLoad());
        base.StartCoroutine(StartLoadMeshes());
        base.StartCoroutine(DownloadDYN());
	}

	/// <summary>
	/// Fetches the df bytes only if none are cached. The counter rises before each request and
	/// failures stop only past 5, so at most six requests are made; if all fail, bytes stays null
	/// and the coroutine still ends normally.
	/// </summary>
	private IEnumerator IDFInitialize()
	{
		if (IDFManager.instance.bytes == null)
		{
			int iTryCount = 0;
			while (true)
			{
				++iTryCount;			
				using (WWW www = new WWW(Singleton<VersionChecker>.instance.df))
				{			
					yield return www;
					if (!string.IsNullOrEmpty(www.error))
					{
						if (IDFManager.instance.bytes == null && iTryCount > 5)
						{
							break;
						}
					}
					else
					{
						IDFManager.instance.bytes = www.bytes;
						break;
					}
				}
			}
		}
		yield return null;
	}

    private IEnumerator DownloadDYN()
    {
        if (!string.IsNullOrEmpty(Singleton<VersionChecker>.instance.dllURL))
        {
            // With dllDownloadCount 3: after a download the count is 0, the next four loads reuse
            // the bytes and raise it to 4, and the fifth load sees 4 > 3 and downloads again. A
            // count of 0 or below disables re-downloading.
            if (CalculateGameManager.instance.bytes == null || (Singleton<VersionChecker>.instance.dllDownloadCount > 0 && CalculateGameManager.instance.count > Singleton<VersionChecker>.instance.dllDownloadCount))
            {
                int iTryCount = 0;
                while (true)
                {
                    ++iTryCount;
                    using (WWW www = new WWW(Singleton<VersionChecker>.instance.dllURL))
                    {
                        yield return www;
                        if (!string.IsNullOrEmpty(www.error))
                        {
                            // After six failures, the old bytes are kept if any exist; with none
                            // cached, the flag is set and the exception ends this coroutine.
                            if (iTryCount > 5)
                            {
                                if (CalculateGameManager.instance.bytes == null)
                                {
                                    bDownloadedDYN = true;
                                    throw new System.DllNotFoundException(Singleton<VersionChecker>.instance.dllURL + " : " + www.error);
                                }
                                break;
                            }
                        }
                        else
                        {
                            CalculateGameManager.instance.bytes = www.bytes;
                            // A fresh download restarts the reuse count.
                            CalculateGameManager.instance.count = 0;
                            break;
                        }
                    }
                }
            }
            else
            {
                ++CalculateGameManager.instance.count;
            }
        }
        bDownloadedDYN = true;
        yield return null;
    }

    private void CompletedFadeOut()
    {
        base.StartCoroutine(EndLoad());
	}

    /// <summary>
    /// Writes at position iTotalCount - 1 and appends only when the list is shorter. If a previous
    /// load left 5 entries, a new load overwrites entries 0 to 4 and appends from the sixth.
    /// Duplicate indices are not filtered.
    /// </summary>
    private void AddPreLoadIndex(int i)
    {
        ++iTotalCount;
        if (PreLoadUnitIndices.Count < iTotalCount)
        {
            PreLoadUnitIndices.Add(i);
        }
        else
        {
            PreLoadUnitIndices[iTotalCount - 1] = i;
        }
    }

    private void LoadSpawnGroups(SpawnGroupData[] GroupDatas)
    {
        if (GroupDatas == null)
            return;

        // Treasure mode loads only the group for the server month; March gives index 2, and the
        // group is skipped when the array is shorter.
        if(SceneController.Mode == eBattleMode.TREASURE)
        {
            int i = AccountInfo.ServerTime.Month - 1;
            if(GroupDatas.Length > i)
                AddPreLoadIndex(GroupDatas[i].CharIndex);
        }
        else
        {
            int i = 0;
            while (i < GroupDatas.Length)
            {
                AddPreLoadIndex(GroupDatas[i].CharIndex);
                ++i;
            }
        }

        
    }
    private IEnumerator StartLoadMeshes()
    {
        // Flag and counter are reset before one frame is yielded, so StartMapLoad cannot see a
        // stale finished state.
        bIsEndLoadMeshes = false;
        iTotalCount = 0;
        yield return null;

        // 메인로비 일경우는 메시 풀 정리만.
        if (LoadMapInfo == null)
        {
            // Lobby branch: the mesh pool is only emptied and pruned, and progress is complete at
            // once.
            MeshPool.instance.ReturnAll(true);
            MeshPool.instance.DestroyUnused();
            fMeshProgress = 1.0f;
        }
        // 게임모드일 경우
        else
        {
            Singleton<SpawnManager>.instance.SetSpawnData(LoadMapInfo.SpawnIndex);
			//tutorial 체크
			CheckPreloadTutorialHero();
			// Slots are counted first to size the array. Only filled slots advance iCount, so
			// empty slots leave null entries at the end.
			int iCount = 0;
            for (int i = 0; i < Singleton<AccountInfo>.instance.PartyManager.GetMaxPartyCount(); ++i)
                iCount += Singleton<AccountInfo>.instance.PartyManager.GetParty(i).GetSlotCount();

            HeroInfo[] hInfoArray = new HeroInfo[iCount];
            iCount = 0;
            for (int i = 0; i < Singleton<AccountInfo>.instance.PartyManager.GetMaxPartyCount(); ++i)
            {
                PartyInfo Party = Singleton<AccountInfo>.instance.PartyManager.GetParty(i);

                for (int j = 0; j < Party.GetSlotCount(); ++j)
                {
                    long uid = Party.GetPartySlotUID(j, true);
                    if (uid <= 0)
                        continue;

                    // Looks up the hero by the slot's uid; the uid <= 0 check above skips empty
                    // slots.
                    HeroInfo hInfo = Singleton<AccountInfo>.instance.Heroes[uid];
                    hInfoArray[iCount] = hInfo;
                    AddPreLoadIndex(hInfo.heroIndex);
                    ++iCount;
                }
            }
            //전투 상수를 계산 할 수 있도록 유저 파티의 정보를 여기서 세팅 합니다.
            Singleton<AccountInfo>.instance.BattleGain.SetBattleHeroInfo(hInfoArray);

			//친구파티 유닛 로딩.
            for(int i=0; i < Singleton<AccountInfo>.instance.PartyManager.party.PartyFriend.Count; ++i)
            {
                // Friend entries without hero info are skipped.
                if(Singleton<AccountInfo>.instance.PartyManager.party.PartyFriend[i].hInfo != null)
                    AddPreLoadIndex(Singleton<AccountInfo>.instance.PartyManager.party.PartyFriend[i].hInfo.heroIndex);
            }

            for (int i = 0; i < Singleton<AccountInfo>.instance.EnemyParty.iMaxPartyCount; ++i)
            {
                long uid = Singleton<AccountInfo>.instance.EnemyParty.HeroSeq[i];
                if (uid <= 0)
                    continue;

                HeroInfo hInfo = Singleton<AccountInfo>.instance.EnemyParty.Heroes[uid];
                AddPreLoadIndex(hInfo.heroIndex);
            }

            int AreaIndex = 0;
            while (true)
            {
                // Areas are read in order until GetAreaSpawnData returns null.
                List<SpawnData> listArea = Singleton<SpawnManager>.instance.GetAreaSpawnData(AreaIndex);
                if (listArea == null)
                    break;

                for (int i = 0; i < listArea.Count; ++i)
                {
                    int UnitIndex = listArea[i].UnitIndex;
                    if (UnitIndex > 0)
                    {
                        AddPreLoadIndex(UnitIndex);
                    }
                    if (listArea[i].UnitGroupIndex > 0)
                    {
                        SpawnGroupData[] GroupDatas = Singleton<SpawnManager>.instance.GetSpawnGroupDatas(listArea[i].UnitGroupIndex);
                        LoadSpawnGroups(GroupDatas);
                    }
                }

                ++AreaIndex;
            }

            // Builds each model and yields one frame only when one was built. Progress is (i + 1)
            // / total, e.g. 3 of 12 gives 0.25; with no units, fMeshProgress keeps its earlier
            // value.
            for (int i = 0; i < iTotalCount; ++i)
            {
                ResCreature rc = Singleton<ResourceManager>.instance.GetResCreature(PreLoadUnitIndices[i]);
                if (rc != null)
                {
                    GameObject go;
                    Material mt;
                    Singleton<ResourceManager>.instance.Create3DModel(rc, out go, out mt, true);
                    yield return null;
                }
                fMeshProgress = (i + 1) / (float)iTotalCount;
            }

            MeshPool.instance.DestroyUnused();
            MeshPool.instance.ReturnAll(true);

            // Stats are built after preloading, the player's for the current mode and the enemy's
            // with index 0.
            Singleton<AccountInfo>.instance.Kabbalah.MakeStats(Singleton<AccountInfo>.instance.Kabbalah.GetKabbalahIndexOnMode(), false);
            Singleton<AccountInfo>.instance.EnemyParty.Kabbalah.MakeStats(0, true);
        }


        bIsEndLoadMeshes = true;
    }

	private void CheckPreloadTutorialHero()
	{
		// During the forced tutorial step, up to four tutorial heroes are added.
		if(TutorialManager.isTutorial && Singleton<TutorialManager>.instance.CurrentStep == TutorialManager.eTutorial.ForceTutorial)
		{
			int count = 0;
			foreach (var HeroInfo in Singleton<TutorialManager>.instance.TutorialHeros)
			{
					if(count >= 4)
					break;
			        AddPreLoadIndex(HeroInfo.Value.heroIndex);
					count++;
			}
		}
	}

	// 밑에 코드의 딜레이를 줄이기 위해......
	// 맵별로 로딩이 달라야할 필요성이 생김.
	private IEnumerator StartMapLoad()
	{
		// 메인 씬과 배틀 전 로딩 씬을 제외한 씬은 여기에 적어놔야함.
		if (string.IsNullOrEmpty(LoadSceneName))
		{
			// Any scene without a stored name falls back to the main lobby.
			LoadSceneName = LoadingController.MainLobbyScene;
		}
		
		// 적용될 어셋번들은 어셋 번들을 불러오도록 실행.
		Singleton<CustomAssetBundleManager>.instance.LoadLevel(LoadingController.Scenes, LoadingController.LoadSceneName);
		
		ao = SceneManager.LoadSceneAsync(LoadSceneName);
		// With activation off, the async load stops at 0.9 progress, which this loop waits for;
		// EndLoad turns activation on later.
		ao.allowSceneActivation = false;
        while (ao.progress < 0.9f)
        {
            yield return null;
        }
		
		// 맵이동시, IDF 파일 초기화.
		yield return StartCoroutine(IDFInitialize());
		
		// Runs after the df bytes are fetched, since IDFInitialize fills IDFManager before this
		// step.
		yield return StartCoroutine(IDFManager.instance.iDF.Start());
		yield return null;
        // Waits for mesh preloading and the download before the step that uses the downloaded
        // bytes.
        while (bIsEndLoadMeshes == false || bDownloadedDYN == false)
        {
            yield return null;
        }
        yield return StartCoroutine(CalculateGameManager.instance.GetCalculateGame().WhySoSerious());
        bIsLoaded = true;
        // The account request comes last, after all other loading is done.
        LoadAccountData();
    }

	private IEnumerator EndLoad()
	{

		// Lets the held scene activate, then waits until it is done before cleanup.
		ao.allowSceneActivation = true;
        while (ao.isDone == false)
            yield return null;
		GarbageCollect(true);
		LoadSceneName = string.Empty;
		// Destroy takes effect at the end of the frame, so the reset below still runs.
		GameObject.Destroy(this.gameObject);
		isDirty = false;	
	}

	private void Update()
	{
		if (ao == null)
			return;

		// 로딩 완료.
		if (bIsLoaded)
			return;


        // Averages scene and mesh progress, then divides by 0.9. With the scene held at 0.9 and
        // meshes at 0.5: (1.4 × 0.5) / 0.9 ≈ 0.78.
        float amount = ((ao.progress + fMeshProgress) * 0.5f) / 0.9f;
		
		loadingUI.Progress.value =  Mathf.Max(0.05f, amount);
		amount = amount * 100.0f;
	}

    public static Object GetPrefab_UILoading()
    {
        // The prefab is loaded from the common UI bundle under the fixed name, not a database
        // value.
        return ResourceManager.LoadData<Object>(AssetBundleNames.UICommon, LoadingController.prefab_UILoading,
            ResourceManager.StringKeys.ext, false);
    }
	
	/// <summary> 어카운트 로딩. </summary>
	private void LoadAccountData()
	{
		loadingUI.LoadingAccount.SetActive(true);
		// CompleteLoadAccountData fades out whatever bResult is, which leads to EndLoad.
		AccountDataController.RequestAccountData(new ResultDelegate(CompleteLoadAccountData));
	}

    private void CompleteLoadAccountData(bool bResult)
	{ 
		loadingUI.LoadingAccount.SetActive(false);
		screenChanger.FadeOut(0.3f, new EmptyDelegate(CompletedFadeOut));
	}

	#region Private Valiable.
	// 메시 초기화.
    private bool bIsEndLoadMeshes = false;
    /// <summary>
    /// Written by StartLoadMeshes from 0 to 1 and read by Update.
    /// </summary>
    private float fMeshProgress = 0.0f;
    #endregion
}
