using System.Collections.Generic;

/// <summary>
/// One hero of an account.
/// </summary>
public class HeroInfo
{
	public int heroIndex;

	public long uid;
	public Dictionary<long, EquipmentInfo> DicItems;
}
