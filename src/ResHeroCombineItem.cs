/// <summary>
/// A hero combine formula: a table formula or an event's.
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
}
