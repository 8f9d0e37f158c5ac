/// <summary>
/// The click record of a linked word in a chat line: what was clicked (type), the word (text) and the ids it
/// stands for (user or guild seq, hero or item index, ...).
/// </summary>
public class ChatColliderData
{
	public enum eType { NONE, NICKNAME, HERO, GUILD, DEATHKNIGHT, ITEM }

	public eType type;
	public string text;
	public long param_1;
	public int param_2;
	public int param_3;

	public virtual void Clear()
	{
		type = eType.NONE;
		text = null;
		param_1 = 0;
		param_2 = 0;
		param_3 = 0;
	}
}
