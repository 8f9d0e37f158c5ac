/// <summary>
/// A row of the Red Fresca table: the action that, done iCount times, brings up the offer.
/// </summary>
public class ResRedFrescaCondition
{
	public enum eAction
	{
		MainLobby,
		FirstMainLobby,
	}

	public int index;
	public eAction Action;
	public int iCount;
}
