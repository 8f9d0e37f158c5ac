using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The forced tutorial: whether it runs, its current step, the heroes it lends and the input blocker.
/// </summary>
public class TutorialManager : Singleton<TutorialManager>
{
	public enum eTutorial
	{
		ForceTutorial,
		Complete,
	}

	public static bool isTutorial;
	public static bool isScenario;

	public eTutorial CurrentStep = eTutorial.ForceTutorial;
	public Dictionary<long, HeroInfo> TutorialHeros = new Dictionary<long, HeroInfo>();
	public TutorialBlocker Blocker = new TutorialBlocker();
	public bool bStarted;

	/// <summary>Runs the current step: input is blocked but for what the step points at.</summary>
	public void StartTutorial()
	{
		if (!isTutorial)
			return;
		bStarted = true;
		Blocker.Block();
	}

	/// <summary>The tutorial's wish makes a first-level hero of the wished index, not kept by the account.</summary>
	public HeroInfo GetLabWishDummyHero(int iWishHeroIndex)
	{
		return new HeroInfo(0, iWishHeroIndex) { level = 1, grade = HeroInfo.GetHeroBirthGrade(iWishHeroIndex) };
	}

	// The tutorial battle (GameController_Tutorial): the heroes lent to it and their party slots (table
	// TutorialHero), its skill prompts, and how far the NPC's lines have gone.
	public int iNpcMessage;
	public Dictionary<int, TutorialObject> dicTutorialObject = new Dictionary<int, TutorialObject>();
	List<int> listDummyHeroSlot = new List<int>();

	class TutorialHeroRow
	{
		public long uid;
		public int heroIndex;
		public int level;
		public int grade;
		public int slot;
	}

	public override void Init()
	{
		foreach (TutorialHeroRow row in ResourceManager.LoadTable<TutorialHeroRow>("TutorialHero"))
		{
			HeroInfo info = new HeroInfo();
			info.uid = row.uid;
			info.heroIndex = row.heroIndex;
			info.level = row.level;
			info.grade = row.grade;
			TutorialHeros[row.uid] = info;
			listDummyHeroSlot.Add(row.slot);
		}
	}

	/// <summary>The party slot of the i-th lent hero; negative: the hero is not placed.</summary>
	public int GetDummyHeroSlot(int i)
	{
		return i < listDummyHeroSlot.Count ? listDummyHeroSlot[i] : -1;
	}

	public static T CreateTutorialObject<T>(GameObject target, int tutorialIndex) where T : TutorialObject
	{
		T obj = target.AddComponent<T>();
		obj.iTutorialIndex = tutorialIndex;
		instance.dicTutorialObject[tutorialIndex] = obj;
		return obj;
	}

	/// <summary>The fight of an area has begun (after its boss's entrance): without a boss, the first skill prompt.</summary>
	public void BossCinematicComplete()
	{
		GameController_Tutorial tut = GameController.gc as GameController_Tutorial;
		if (tut != null && tut.unitBoss == null)
			ShowSkillPrompt(tut, (int)TutorialIndex.CheckBattle);
	}

	/// <summary>The boss's ultimate is over: the second skill prompt.</summary>
	public void BossSkillEnd()
	{
		ShowSkillPrompt(GameController.gc as GameController_Tutorial, (int)TutorialIndex.Battle);
	}

	/// <summary>The prompt's hero gets full mana to use its ultimate; with no prompt to show, the enemies are let go at once.</summary>
	void ShowSkillPrompt(GameController_Tutorial tut, int index)
	{
		if (tut == null)
			return;
		TutorialObject obj;
		if (!dicTutorialObject.TryGetValue(index, out obj) || obj == null)
		{
			StartCoroutine(LetEnemiesGo(tut));
			return;
		}
		obj.Show();
		tut.FilledMana(index);
	}

	/// <summary>A prompt is done: the enemies of the area can be beaten now.</summary>
	public void CompleteTutorialObject(TutorialObject obj)
	{
		GameController_Tutorial tut = GameController.gc as GameController_Tutorial;
		if (tut != null)
			StartCoroutine(LetEnemiesGo(tut));
		Callback_NpcMessage(true);
	}

	/// <summary>Once the area's fight has begun (which makes the enemies invincible), they are let go.</summary>
	IEnumerator LetEnemiesGo(GameController_Tutorial tut)
	{
		while (tut != null && tut.BattleBeginStartTime <= 0f)
			yield return null;
		if (tut != null)
			tut.IsEnemyInvincible = false;
	}

	/// <summary>The NPC's line has been answered; with bNext the script goes on to its next line.</summary>
	public void Callback_NpcMessage(bool bNext)
	{
		if (bNext)
			++iNpcMessage;
	}
}
