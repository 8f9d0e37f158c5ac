/// <summary>
/// A friend's hero lent to the battle: on the own team so healing reaches it, but not one of the player's heroes.
/// </summary>
public class Unit_FakeMine : Unit
{
	public override bool isFakeMine { get { return true; } }
}
