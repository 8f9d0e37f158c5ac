/// <summary>
/// A row of the creature table: the model prefab of a hero or monster, its name and grade.
/// </summary>
public class ResCreature
{
	public int index;
	public string ModelName;
	public string Name;
	public int Grade;
}
