/// <summary>
/// One combine formula of the account and how many times it has been made this period.
/// </summary>
public class HeroCombineItem
{
	public int iCompleteCount;
}
