/// <summary>
/// Plays a boss's entrance; there is no film here, so it ends at once and calls back.
/// </summary>
public class CinematicEventController
{
	public Unit unitPlaying;

	public void Play(EmptyDelegate callback, Unit ut)
	{
		unitPlaying = ut;
		if (callback != null)
			callback();
	}
}
