/// <summary>
/// Two sound categories, numbered 0 and 1.
/// </summary>
public enum eSoundType
{
	SoundsUI,
	SoundsVoice,
}
