/// <summary>
/// A row of the creature table: the model prefab of a hero or monster.
/// </summary>
public class ResCreature
{
	public int index;
	public string ModelName;
}
