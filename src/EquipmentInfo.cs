/// <summary>
/// One piece of equipment of an account or of a hero.
/// </summary>
public class EquipmentInfo
{
	public long uid;
	public int index;
	public int grade;
	public bool isNew;

	/// <summary>The grade in the item table; 0 for an unknown item.</summary>
	public static int GetItemGrade(int itemIndex)
	{
		ResItem item = Singleton<ResourceManager>.instance.GetResItem(itemIndex);
		return item != null ? item.Grade : 0;
	}

	public static int GetItemSetNumber(int itemIndex)
	{
		ResItem res = Singleton<ResourceManager>.instance.GetResItem(itemIndex);
		return res != null ? res.SetNumber : 0;
	}
}
