/// <summary>
/// The click record of an item link: the item's enchant, main option, bonus options and spell value.
/// </summary>
public class ChatColliderData_Item : ChatColliderData
{
	public int enchant;
	public int mainOp;
	public int bonusOption01;
	public float bonusValue01;
	public int bonusOption02;
	public float bonusValue02;
	public int bonusOption03;
	public float bonusValue03;
	public int bonusOption04;
	public float bonusValue04;
	public float spellValue;

	public override void Clear()
	{
		base.Clear();
		enchant = mainOp = 0;
		bonusOption01 = bonusOption02 = bonusOption03 = bonusOption04 = 0;
		bonusValue01 = bonusValue02 = bonusValue03 = bonusValue04 = 0f;
		spellValue = 0f;
	}
}
