using UnityEngine;

namespace Utility
{
	/// <summary>
	/// The screen size against the UI's design size (1280 x 720): a screen narrower than 16:9 scales the UI down
	/// so that the design width fits.
	/// </summary>
	public static class Screen
	{
		public static readonly int manualWidth = 1280;
		public static readonly int manualHeight = 720;
		public static int currentwidth = 1280;
		public static int currentHeight = 720;
		public static float uiResolutionScale = 1f;

		public static void InitUIResolutionScale()
		{
			currentwidth = UnityEngine.Screen.width;
			currentHeight = UnityEngine.Screen.height;
			float fAspect = currentwidth / (float)currentHeight;
			uiResolutionScale = Mathf.Min(1f, fAspect / (manualWidth / (float)manualHeight));
		}
	}
}
