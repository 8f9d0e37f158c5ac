/// <summary>
/// A research lab row: the item researched, keys per charge, minutes and items per charge, most keys.
/// </summary>
public class ResReserachItem
{
	public int itemIndex;
	public int CostKey;
	public int CostMinute;
	public int GetCount;
	public int MaxCostKey;
}
