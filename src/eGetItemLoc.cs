/// <summary>
/// Where an item was received; the name is the localization key of the place.
/// </summary>
public enum eGetItemLoc
{
	None,
	Battle,
	HeroCombine,
	DoResearchWish,
	QuestReward,
}
