/// <summary>
/// Blocks touches outside the tutorial's target while set.
/// </summary>
public class TutorialBlocker
{
	public bool bBlock;

	public void Block()
	{
		bBlock = true;
	}

	public void Reset()
	{
		bBlock = false;
	}
}
