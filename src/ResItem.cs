/// <summary>
/// A row of the item table (Resources/Item.json): a hero card or an equipment item, with its name and grade.
/// </summary>
public class ResItem
{
	public enum eType { None, Hero, Item }

	public int index;
	public eType Type;
	public string Name;
	public int Grade;

	// stage list (issue 7)
	public string IconName = string.Empty;
	/// <summary>The item set an equipment item belongs to; 0: none.</summary>
	public int SetNumber;
}
