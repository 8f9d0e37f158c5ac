using System.Collections.Generic;

/// <summary>
/// The evolution research: the heroes it was run on and how each one came out.
/// </summary>
public class Lab_ResearchHeroCtrl : SingletonTemplate<Lab_ResearchHeroCtrl>
{
	public class ResearchHero
	{
		public HeroInfo hInfo;
		public bool isRandomEvolution;
		public bool isBirthGradeUP;
		public int iTranscendLevelUP;

		/// <summary>An evolution-material creature: it is used up whole and evolves into nothing.</summary>
		public bool IsFullMtrlHero()
		{
			ResCreature rc = Singleton<ResourceManager>.instance.GetResCreature(hInfo.heroIndex);
			return rc != null && rc.Type == ResCreature.eType.EvolutionCharacter;
		}
	}

	public List<ResearchHero> mTargetHeroList = new List<ResearchHero>();
}
