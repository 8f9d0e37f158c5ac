// Stand-in for UnityEngine.Handheld: no device; vibrations are counted.
namespace UnityEngine
{
	public static class Handheld
	{
		public static int iVibrateCount;

		public static void Vibrate() { ++iVibrateCount; }
	}
}
