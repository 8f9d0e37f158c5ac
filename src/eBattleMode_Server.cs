/// <summary>
/// The battle modes as the server numbers them.
/// </summary>
public enum eBattleMode_Server
{
	MODE_STORY = 0,
}
