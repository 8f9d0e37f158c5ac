/// <summary>
/// A row of the MessagePack table: a message (mail) and the item row it carries.
/// </summary>
public class ResMessagePack
{
	public int index;
	public int iItemIndex;
}
