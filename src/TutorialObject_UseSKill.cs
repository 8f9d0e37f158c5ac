/// <summary>
/// The tutorial's prompt on a skill button: done when the hero of the button uses its ultimate.
/// </summary>
public class TutorialObject_UseSKill : TutorialObject
{
	public void UsingSkillComplete()
	{
		Complete();
	}
}
