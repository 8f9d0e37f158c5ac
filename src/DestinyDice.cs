/// <summary>
/// The destiny temple's dice board.
/// </summary>
public static class DestinyDice
{
	/// <summary>FreeDice: dice are given; ChageRate: blocks pay a changed rate.</summary>
	public enum DiceEventType
	{
		FreeDice = 0,
		ChageRate = 1,
	}
}
