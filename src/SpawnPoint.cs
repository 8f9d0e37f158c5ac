using UnityEngine;

/// <summary>
/// A place in the battle scene where a unit starts (Index); NextMoveIndex is the point of the same slot in the next area.
/// </summary>
public class SpawnPoint : MonoBehaviour
{
	public int Index;
	public int NextMoveIndex;
	public int SlotIndex { get; set; }
}
