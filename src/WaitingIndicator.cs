using UnityEngine;

/// <summary>
/// The "please wait" overlay; while it plays, the lobby ignores the back key.
/// </summary>
public class WaitingIndicator : Singleton_AssetUI<WaitingIndicator>
{
	public static bool PlayIndicator;

	public void ForceBlock()
	{
		PlayIndicator = true;
		gameObject.SetActive(true);
	}

	public void ForceRelease()
	{
		PlayIndicator = false;
		gameObject.SetActive(false);
	}
}
