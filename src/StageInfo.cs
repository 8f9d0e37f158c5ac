using System.Collections.Generic;

/// <summary>
/// The account's story progress (stars per map, highest open stage per continent and difficulty)
/// and the event maps the server announced.
/// </summary>
public class StageInfo
{
	public List<EventMap> ListEventMapInfo = new List<EventMap>();
	public Dictionary<int, int> DicStageStar = new Dictionary<int, int>();
	/// <summary>The highest open stage (1 for a continent with nothing cleared); key: continent * 100 + difficulty.</summary>
	public Dictionary<int, int> DicSubStage = new Dictionary<int, int>();

	/// <summary>The event running now; null when there is none.</summary>
	public EventMap currentEventMap
	{
		get
		{
			foreach (EventMap em in ListEventMapInfo)
				if (IsEventMapTime(em))
					return em;
			return null;
		}
	}

	public bool IsEventMapTime(EventMap em)
	{
		return em != null && AccountInfo.ServerTime >= em.dtStart && AccountInfo.ServerTime < em.dtEnd;
	}

	public int GetStageStarCount(ResMap rm)
	{
		int iStar;
		return DicStageStar.TryGetValue(rm.Index, out iStar) ? iStar : 0;
	}

	public int GetStory_SubStage(int continent, ResMap.eDifficulty difficulty)
	{
		int iStage;
		return DicSubStage.TryGetValue(continent * 100 + (int)difficulty, out iStage) ? iStage : 0;
	}

	public int ContinentNum { get { return Singleton<ResourceManager>.instance.GetContinentCount(); } }

	/// <summary>The last continent open on the first difficulty: the first one, and each after it whose first stage is open.</summary>
	public int GetStory_EasyContinent()
	{
		int iContinent = 1;
		while (iContinent < ContinentNum && GetStory_SubStage(iContinent + 1, ResMap.eDifficulty.Normal) > 0)
			++iContinent;
		return iContinent;
	}
}
