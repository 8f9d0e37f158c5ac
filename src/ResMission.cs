/// <summary>
/// A row of the Mission table. calculatedOrderInGroup is the row's place among its group's rows by mission_index, set when the table loads.
/// </summary>
public class ResMission
{
	public int mission_index;
	public int group_index;
	public int mission_value;
	public int pre_mission_index;
	public string name = string.Empty;
	public int calculatedOrderInGroup;
}
