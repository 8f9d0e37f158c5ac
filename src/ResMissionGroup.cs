/// <summary>
/// A row of the MissionGroup table. Groups of one set that name a next group are shown one after another.
/// </summary>
public class ResMissionGroup
{
	public int index;
	public int group_set_index;
	public int next_mission_group_index;
	public int group_mission_type;
	public int sort_order;

	public int GetSortingValue()
	{
		return sort_order;
	}
}
