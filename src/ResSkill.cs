/// <summary>
/// A row of the skill table: the Skill class that runs it, its value (an attack multiple for an
/// ultimate) and, for a buff, the stats it raises with their shares.
/// </summary>
public class ResSkill
{
	public int Index;
	public string ClassName;
	public float Value;
	public Buff.eStat[] Stats = new Buff.eStat[0];
	public float[] Values = new float[0];
}
