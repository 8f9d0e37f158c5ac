/// <summary>
/// Three values; None is the default, zero, before either outcome.
/// </summary>
public enum AreaClearType
{
	None,
	Clear,
	Fail,
}
