using UnityEngine;

/// <summary>
/// An effect that belongs to one unit's model (a set of them per creature is recycled by EffectPool).
/// </summary>
public class CharacterEffect : MonoBehaviour
{
	public Unit owner;

	public void SetOwner(Unit ut)
	{
		owner = ut;
		if (ut != null)
			transform.SetParent(ut.tr, false);
	}
}
