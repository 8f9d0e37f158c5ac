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

	// battle stats at level 1; AttackSpeed is the time between attacks, Range the reach of an attack
	public float HP = 100f;
	public float Attack;
	public float Defense;
	public float AttackSpeed = 1f;
	public float Range = 1.5f;
	public float Mana = 100f;
	public float Critical;
	public float Evasion;
	public int UltimateSkill;
}
