/// <summary>
/// One awakening dungeon of a week, as the list reply gives it.
/// </summary>
public class ResAwakenDungeon
{
	public int Week;
	public int Level;
	public int mapIndex;
	public bool IsEvent;
	public bool isClear;
	/// <summary>Set on the last cleared dungeon of a run of cleared ones in a week.</summary>
	public bool IsLastClearMark;
}
