/// <summary>
/// A row of the creature table: the model prefab of a hero or monster.
/// </summary>
public class ResCreature
{
	public int index;
	public string ModelName;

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
