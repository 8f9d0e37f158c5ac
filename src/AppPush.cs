/// <summary>
/// Local push notifications: the ids that an alarm is registered and cancelled under.
/// </summary>
public class AppPush
{
	public enum eID
	{
		BigBoss = 1,
		Key,
		BattleStone,
		Trainer,
		Research,
	}
}
