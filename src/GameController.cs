using UnityEngine;

/// <summary>
/// Base of the battle modes' controllers.
/// </summary>
public class GameController : MonoBehaviour
{
}
