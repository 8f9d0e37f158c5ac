using UnityEngine;

/// <summary>
/// Base of the battle modes' controllers.
/// </summary>
public class GameController : MonoBehaviour
{

	// dungeons (issue 7)
	/// <summary>The controller of the battle running now.</summary>
	public static GameController gc;

	public virtual void ReturnLobby()
	{
		LoadingController.DirectlyMoveToMainLobby();
	}
}
