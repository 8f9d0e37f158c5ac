/*
 * Shows the results of a laboratory hero evolution one hero at a time. The popup is found in the
 * scene or instantiated from the laboratory UI bundle. OpenPopup hides every slot, stores the
 * grade from before the evolution and starts a coroutine. The coroutine walks
 * Lab_ResearchHeroCtrl's target list and reveals the matching slot every half second. Each slot is
 * labelled as a failure when the grade did not change; otherwise it gets one of three success
 * texts and an optional transcend level line.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Popup_ResultResearchHero : SingletonUiInterface
{
	#region Public variable

	protected static Popup_ResultResearchHero s_Instance;

	// Change Data
	public UIHeroInfo[] uiHeroInfoList;

	public UILabel[] LbResultTextList;
	public UILabel[] LbTranscendLevelUPText;

    int iBeforeHeroGrade;
	#endregion

	#region Public Function

	/// <summary>
	/// Lookup order is the cached instance, then a scene search, then instantiation; Init runs only
	/// on the instantiation path.
	/// </summary>
	public static Popup_ResultResearchHero instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Popup_ResultResearchHero)) as Popup_ResultResearchHero;
			}

			// If still not found, instantiate the popup from the laboratory UI asset bundle
			if (s_Instance == null)
			{
				GameObject resourceGameObj = GameObject.Instantiate(ResourceManager.LoadData<GameObject>(AssetBundleNames.UILaboratory, typeof(Popup_ResultResearchHero).Name, ResourceManager.StringKeys.ext));

				s_Instance = resourceGameObj.GetComponent(typeof(Popup_ResultResearchHero)) as Popup_ResultResearchHero;
				s_Instance.Init();
			}
			return s_Instance;
		}
	}

	public void OnDestroy()
	{
		s_Instance = null;
	}

	/// <summary>
	/// The first instance to wake claims the static; later duplicates destroy only this component,
	/// not their GameObject.
	/// </summary>
	protected virtual void Awake()
	{
		if (s_Instance == null)
		{
			s_Instance = cachedGameObject.GetComponent<Popup_ResultResearchHero>();
		}
		else if (s_Instance != this)
		{
			Destroy(this);
		}
	}

	public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// Slots are hidden before the coroutine starts, so only entries it reaches become visible.
	/// </summary>
	public void OpenPopup(int InBeforeHeroGrade, ResultDelegate result = null)
	{
		OpenWindow(result);

		for (int i = 0; i < uiHeroInfoList.Length; i++)
		{
			if (uiHeroInfoList[i].cachedGameObject.activeSelf == true)
			{
				uiHeroInfoList[i].cachedGameObject.SetActive(false);
			}
		}

        iBeforeHeroGrade = InBeforeHeroGrade;
		StartCoroutine(TickDisplay());
	}

	IEnumerator TickDisplay()
	{
		// Slot i shows list entry i. Entries skipped for IsFullMtrlHero outside the tutorial leave
		// their slot hidden and add no sound or delay.
		for (int i = 0; i < SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList.Count; i++)
		{
			if (SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList[i].IsFullMtrlHero() == true && TutorialManager.isTutorial == false)
				continue;

			if (uiHeroInfoList[i].cachedGameObject.activeSelf == false)
			{
				uiHeroInfoList[i].cachedGameObject.SetActive(true);
			}

			HeroInfo InHeroInfo = SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList[i].hInfo;
			bool bIsRandom = SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList[i].isRandomEvolution;

			// 캐릭터 표시
			uiHeroInfoList[i].SetData(InHeroInfo, false, false);

			// 표결과 표시
            if (InHeroInfo.grade == iBeforeHeroGrade)
			{
                // LocaleText Change
				LbResultTextList[i].text = Localization.Get(LocKeys.Laboratory_EvolutionFail1);
				// A grade equal to the one before means the evolution failed: the text is red and
				// the transcend label is cleared.
				LbResultTextList[i].color = new Color32(255, 0, 0, 255);
				LbTranscendLevelUPText[i].text = string.Empty;
			}
			else
			{
				// On success the text depends on isRandomEvolution, and for random evolutions also
				// on isBirthGradeUP.
				LbResultTextList[i].color = Color.white;
				if (bIsRandom == true)
				{
					if (SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList[i].isBirthGradeUP == true)
					{
						LbResultTextList[i].text = Localization.Get(LocKeys.Laboratory_EvolutionSuccess3);
					}
					else
					{
						LbResultTextList[i].text = Localization.Get(LocKeys.Laboratory_EvolutionSuccess2);
					}
				}
				else
				{
					LbResultTextList[i].text = Localization.Get(LocKeys.Laboratory_EvolutionSuccess1);
				}

                // The transcend line appears only for a positive level gain and otherwise is
                // emptied.
                if (SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList[i].iTranscendLevelUP > 0)
                {
                    Utility.Game.sharedSB.Length = 0;
                    Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.Laboratory_EvolutionTranscend)
                        , SingletonTemplate<Lab_ResearchHeroCtrl>.Instance.mTargetHeroList[i].iTranscendLevelUP);
                    LbTranscendLevelUPText[i].text = Utility.Game.sharedSB.ToString();
                    Utility.Game.sharedSB.Length = 0;
                }
                else
                {
                    LbTranscendLevelUPText[i].text = string.Empty;
                }				
			}

			// 사운드 출력
			Singleton<SoundManager>.instance.Active(null, SoundKeys.sound_combat_result_fastsound, eSoundType.SoundsUI);
			// Each shown hero plays the result sound and then waits half a second before the next
			// one.
			yield return new WaitForSeconds(0.5f);
		}
	}
	#endregion

	#region On Function

	public void OnClickConfirm()
	{
		// Close Current Window
		CloseWindow();
	}

	#endregion
}
