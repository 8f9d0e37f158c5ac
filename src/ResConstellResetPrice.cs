/// <summary>
/// The price of the awakening dungeon's n-th entry reset (resetCount: resets already done).
/// </summary>
public class ResConstellResetPrice
{
	public int resetCount;
	public eConsumeType consumeType;
	public int price;
}
