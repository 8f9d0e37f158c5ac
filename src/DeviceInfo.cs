using UnityEngine;

/// <summary>
/// The device values the auth request sends.
/// </summary>
public static class DeviceInfo
{
	public static int osType { get { return (int)Application.platform; } }
	public static string DeviceName { get { return SystemInfo.deviceModel; } }
	public static string DeviceID { get { return SystemInfo.deviceUniqueIdentifier; } }
}
