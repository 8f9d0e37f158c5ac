/// <summary>
/// A row of the spawn group table: one member of a unit group.
/// </summary>
public class SpawnGroupData
{
	public int GroupIndex;
	public int CharIndex;
}
