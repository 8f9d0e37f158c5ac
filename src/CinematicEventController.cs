using System.Collections;
using UnityEngine;

/// <summary>
/// A boss's entrance: the boss comes on (if it waits unspawned) and the camera holds on it for Duration
/// seconds; then the callback runs.
/// </summary>
public class CinematicEventController
{
	public static float Duration = 3f;
	public Unit unitPlaying;

	public void Play(EmptyDelegate callback, Unit ut)
	{
		unitPlaying = ut;
		ut.gc.StartCoroutine(Playing(callback, ut));
	}

	IEnumerator Playing(EmptyDelegate callback, Unit ut)
	{
		if (!ut.isSpawn)
			ut.Spawn(true);
		CameraMover cm = ut.gc.cameraMover;
		if (cm != null)
			cm.SetFollower(ut);
		yield return new WaitForSeconds(Duration);
		if (cm != null)
			cm.SetFollower(null);
		unitPlaying = null;
		if (callback != null)
			callback();
	}
}
