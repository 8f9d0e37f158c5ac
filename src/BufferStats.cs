/// <summary>
/// A unit's stat changes from its buffs.
/// </summary>
public struct BufferStats
{
}
