/// <summary>
/// A hero combine formula: the hero made, the gold it costs, how often it can be made.
/// </summary>
public class ResHeroCombineItem
{
	public enum EDataType
	{
		Table,
		Event,
	}

	public EDataType DataType;
	public int FormulaIndex;
	public int ResultHeroIndex;
	public int Gold;
	public int MaxCount;
}
