// Stand-in for the Vungle ads SDK: no ads are shown; plays are counted and the pause state is kept.
public static class Vungle
{
	public static bool bPaused;
	public static int iPlayCount;

	public static void playAd(bool incentivized, bool isSoundEnabled, string user, int orientation)
	{
		++iPlayCount;
	}

	public static void onPause() { bPaused = true; }
	public static void onResume() { bPaused = false; }
}
