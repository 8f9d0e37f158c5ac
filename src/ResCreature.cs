/// <summary>
/// A row of the creature table: the model prefab of a hero or monster, its name and grade.
/// </summary>
public class ResCreature
{
	public int index;
	public string ModelName;
	public string Name;
	public int Grade;

	// stage list (issue 7)
	public enum eType
	{
		Character,
		DeathKnight,
		Wishcharacter,
		EXPCharacter,
		EvolutionCharacter,
		TranscendCharacter,
		Boss,
	}

	public eType Type;
	public string IconName = string.Empty;
}
