/// <summary>
/// A row of the item set table: the set's options, described by one text.
/// </summary>
public class ResSetOption
{
	public int index;
	public string DescKey = string.Empty;

	public string GetFullOptionDesc()
	{
		return Localization.Get(DescKey);
	}
}
