/// <summary>
/// Stat changes that apply to a whole team.
/// </summary>
public struct GlobalBuffStats
{
}
