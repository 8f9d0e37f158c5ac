/// <summary>
/// Five achievement kinds numbered 0 to 4; Max is 5, one past the last kind.
/// </summary>
public enum eAchievementType
{
	WinnersLeague = 0,
	SecretSummoner = 1,
	AwakenDungeon = 2,
	RollDice = 3,
	AwakeningHero = 4,
	Max = 5
}
