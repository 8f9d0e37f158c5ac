/// <summary>
/// The currency a price is paid in.
/// </summary>
public enum eConsumeType
{
	None,
	Gold,
	Crystal,
}
