using System.Collections.Generic;

/// <summary>
/// The hero collection book (AccountInfo.Pictorial): one page per hero group.
/// </summary>
public class PictorialInfo
{
	public class BookData
	{
		public int iAwaken;
		public float HeroScore;
		public bool bGetGift;
		public bool bNeedPopup;
		/// <summary>The awakening states whose book reward was taken, and the death knight's.</summary>
		public HashSet<int> setTakeReward = new HashSet<int>();
		public bool bTakeRewardDeathKnight;
	}

	public Dictionary<int, BookData> DicBookData = new Dictionary<int, BookData>();

	public void SetTakeReward(int iHeroGroupId, int iAwakenState)
	{
		GetBookData(iHeroGroupId).setTakeReward.Add(iAwakenState);
	}

	public void SetTakeReward_DeathKnight(int iHeroGroupId)
	{
		GetBookData(iHeroGroupId).bTakeRewardDeathKnight = true;
	}

	BookData GetBookData(int iHeroGroupId)
	{
		BookData data;
		if (!DicBookData.TryGetValue(iHeroGroupId, out data))
			DicBookData[iHeroGroupId] = data = new BookData();
		return data;
	}

	/// <summary>A hero fills its group's page (made on first sight) and raises its awakening to the hero's.</summary>
	public void SetAwaken(HeroInfo hInfo)
	{
		ResCreature rc = Singleton<ResourceManager>.instance.GetResCreature(hInfo.heroIndex);
		if (rc == null)
			return;
		BookData data;
		if (!DicBookData.TryGetValue(rc.GroupID, out data))
			DicBookData[rc.GroupID] = data = new BookData();
		if (hInfo.awakening > data.iAwaken)
			data.iAwaken = hInfo.awakening;
	}
}
