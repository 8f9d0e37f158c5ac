/// <summary>
/// A buff on the whole account: where it comes from, what it raises and by how much.
/// </summary>
public class ResGlobalBuff
{
	public enum eType
	{
		shop,
		enchant,
	}

	public enum eClass
	{
		Heroexp_up,
		Keycool_Down,
		Gigantickey_Dec,
		Storykey_Dec,
		Maxkey_Up,
	}

	public eType Type;
	public eClass Class;
	public float Value;
}
