/// <summary>
/// A row of the AccountLevel table: the most keys and battle stones an account of that level holds.
/// </summary>
public class ResAccountLevel
{
	public int level;
	public int key_max;
	public int battle_stone_max;
}
