/// <summary>
/// The tutorial's prompts; the battle's two skill prompts sit on the skill buttons of party slots 0 and 1.
/// </summary>
public enum TutorialIndex
{
	CheckBattle = 0,
	Battle = 1,
}
