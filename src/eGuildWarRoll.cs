/// <summary>
/// A member's post in the guild war: a Collector may attack in every team.
/// </summary>
public enum eGuildWarRoll
{
	None,
	Normal,
	EliteGuard,
	Collector,
}
