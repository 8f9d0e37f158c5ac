using UnityEngine;

/// <summary>
/// Whether the device can render to multiple targets at once, which the top graphic quality needs.
/// </summary>
public static class MRT
{
	public static bool isSupportedMRT
	{
		get { return SystemInfo.supportedRenderTargetCount > 1; }
	}
}
