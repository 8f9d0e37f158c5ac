/// <summary>
/// A row of the map table: the battle scene of the map, its spawn table and the loading images shown on the way in and out.
/// </summary>
public class ResMap
{
	public int index;
	public string SceneName;
	public int SpawnIndex;
	public int IntroLoadingImgIndex;
	public int OutroLoadingImgIndex;

	public int Index { get { return index; } }
	public enum eDifficulty
	{
		Normal,
		Hard,
	}

	public eBattleMode Mode;
	public int Continent;
	public eDifficulty Difficulty;
	/// <summary>The stage's number within its continent and difficulty, from 1.</summary>
	public int Stage;
	public string Name = string.Empty;
	public string StoryTextKey = string.Empty;
	public bool isCanUseClearTicket;
	public int AdmissionKey;
	public bool bIncludedBoss;
	public int RewardItem;
	/// <summary>The creature of each monster slot; 0: none.</summary>
	public int[] Monsters = new int[0];

	public bool isStoryText { get { return !string.IsNullOrEmpty(StoryTextKey); } }

	public int GetMonsterIndex(int slot)
	{
		return slot < Monsters.Length ? Monsters[slot] : 0;
	}
}
