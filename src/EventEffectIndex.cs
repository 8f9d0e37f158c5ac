/// <summary>
/// Effect prefab indices of battle events (EffectPool takes them as int).
/// </summary>
public static class EventEffectIndex
{
	public const int Revive = 300;
}
