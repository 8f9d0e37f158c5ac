/// <summary>
/// A row of the spawn table: a unit (or a unit group) placed in one area of a map's spawn set.
/// </summary>
public class SpawnData
{
	public int SpawnIndex;
	public int AreaIndex;
	public int UnitIndex;
	public int UnitGroupIndex;

	public int UnitLevel = 1;
	public int UnitGrade = 1;
	public int UnitSkillLevel = 1;
	public int Wave;
	public float SpawnTime;
	public int SpawnPointIndex;
}
