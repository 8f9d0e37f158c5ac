/// <summary>
/// What a price is paid in.
/// </summary>
public enum eConsumeType
{
	None = 0,
	Gold = 1,
	Crystal = 2,
}
