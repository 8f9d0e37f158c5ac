/// <summary>
/// A unit of the tutorial battle.
/// </summary>
public class Unit_Tutorial : Unit
{
}
