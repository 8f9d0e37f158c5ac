/// <summary>
/// One piece of equipment of an account or of a hero.
/// </summary>
public class EquipmentInfo
{
	public long uid;
	public int index;
	public int grade;
	public bool isNew;
}
