/// <summary>
/// An item stack the account received: its row and how many (iSub_Value).
/// </summary>
public class ItemInfo
{
	public long uid;
	public ResItem resItem;
	public int iSub_Value;
}
