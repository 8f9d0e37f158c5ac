/// <summary>
/// A row of the spawn table: a unit (or a unit group) placed in one area of a map's spawn set.
/// </summary>
public class SpawnData
{
	public int SpawnIndex;
	public int Area;
	public int UnitIndex;
	public int UnitGroupIndex;
}
