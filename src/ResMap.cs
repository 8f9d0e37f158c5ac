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
}
