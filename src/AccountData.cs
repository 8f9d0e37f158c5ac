/// <summary>
/// The account's own values (AccountInfo.account).
/// </summary>
public class AccountData
{
	public string Nickname = string.Empty;
	public int Level;
	public int Exp;
	public int Gold;
}
