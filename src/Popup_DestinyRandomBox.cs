using UnityEngine;

/// <summary>
/// The destiny random box popup; isGambling is set while a draw runs.
/// </summary>
public class Popup_DestinyRandomBox : MonoBehaviour
{
	public static bool isGambling;
}
