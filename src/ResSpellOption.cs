/// <summary>
/// A row of the spell option table (Resources/SpellOption.json): the spell put on an item.
/// </summary>
public class ResSpellOption
{
	public int index;
	public string Name;
	public int Grade;
}
