/// <summary>
/// The trigger of the current area: whether it counts arrivals (bCheckStart) and how many own units have reached it.
/// </summary>
public class AreaTrigger
{
	public int iArea;
	public bool bCheckStart;
	public int UnitCount;
}
