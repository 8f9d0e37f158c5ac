/// <summary>
/// Where an item was got; the member names are localization keys.
/// </summary>
public enum eGetItemLoc
{
	Battle,
	HeroCombine,
	DoResearchWish,
}
