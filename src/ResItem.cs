/// <summary>
/// A row of the Item table: the item's type, its name key and the count one stack of it holds.
/// </summary>
public class ResItem
{
	public enum eType
	{
		None = 0,
		Hero = 1,
		Item = 2,
		EXPDrug = 3,
	}

	public int index;
	public eType Type;
	public string name = string.Empty;
	public int iCount;
	/// <summary>The shown name and grade of a hero card or an equipment item.</summary>
	public string Name;
	public int Grade;
	public int Index { get { return index; } }

	public string IconName = string.Empty;
	/// <summary>The item set an equipment item belongs to; 0: none.</summary>
	public int SetNumber;
}
