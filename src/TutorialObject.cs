using UnityEngine;

/// <summary>
/// A prompt of the tutorial on the screen object it is added to: shown when the tutorial reaches it, done
/// (once) when the player has done what it asks; the tutorial then goes on.
/// </summary>
public class TutorialObject : MonoBehaviour
{
	public int iTutorialIndex;
	public bool bShow;
	public bool bComplete;

	public void Show()
	{
		bShow = true;
	}

	protected void Complete()
	{
		if (!bShow || bComplete)
			return;
		bShow = false;
		bComplete = true;
		Singleton<TutorialManager>.instance.CompleteTutorialObject(this);
	}
}
