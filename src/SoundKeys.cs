/// <summary>
/// Names of the sound clips.
/// </summary>
public static class SoundKeys
{
	public static string sound_lobby_touch_close = "sound_lobby_touch_close";
	public static string sound_combat_result_fastsound = "sound_combat_result_fastsound";

	public static string sound_lobby_touch_start = "sound_lobby_touch_start";
}
