using System.Collections.Generic;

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
}
