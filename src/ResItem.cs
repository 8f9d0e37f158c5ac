/// <summary>
/// A row of the item table (Resources/Item.json): a hero card, an equipment item or a consumable, with its name (or name key),
/// grade and the count one stack holds.
/// </summary>
public class ResItem
{
	public enum eType { None, Hero, Item, EXPDrug }

	public int index;
	public eType Type;
	public string Name;
	public int Grade;
	public int iCount;

	// stage list (issue 7)
	public string IconName = string.Empty;
	/// <summary>The item set an equipment item belongs to; 0: none.</summary>
	public int SetNumber;
}
