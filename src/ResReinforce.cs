/// <summary>
/// An account enhancement: what it raises, by how much a level, up to which level.
/// </summary>
public class ResReinforce
{
	public int index;
	public ResGlobalBuff.eClass Class;
	public float ValuePerLevel;
	public int MaxLevel;
}
