// Stand-in for UnityEngine.Application, SystemInfo, SleepTimeout, Screen, Random and TouchScreenKeyboard.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>
		/// Always false here, whereas Unity answers true while running inside its editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static string version = "1.0.0";
		public static int targetFrameRate = 30;
		public static bool runInBackground;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }
		public static string lastOpenedURL { get; private set; }
		// Quit only records the request; the player watches isQuitting (or the quitting event) and stops.
		public static bool isQuitting { get; internal set; }
		public static event Action quitting;

		public static void Quit()
		{
			isQuitting = true;
			Engine.Broadcast("OnApplicationQuit", null);
			if (quitting != null)
				quitting();
		}
		public static void OpenURL(string url) { lastOpenedURL = url; }
		static string Folder(string name)
		{
			string s = Path.Combine(Path.GetTempPath(), "GameStandIn", name);
			Directory.CreateDirectory(s);
			return s;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "standin-" + Environment.MachineName.ToLowerInvariant(); } }
		public static string deviceModel = "StandIn Device";
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		/// <summary>Render targets one pass can write; 1 = no multiple render targets.</summary>
		public static int supportedRenderTargetCount = 1;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();
		public static void InitState(int seed) { s_random = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
		/// <summary>
		/// The result never reaches max here, as NextDouble stays below 1; Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
		/// <summary>
		/// Lies in [0, 1) here; Unity's value can also be exactly 1.
		/// </summary>
		public static float value { get { return (float)s_random.NextDouble(); } }
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	// The last opened keyboard is TouchScreenKeyboard.current; a test or the player sets its text and done.
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard current { get; private set; }
		public string text;
		public bool done;
		public bool active;
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			// The keyboard type and all other options are ignored, and a null text becomes empty.
			return current = new TouchScreenKeyboard { text = text ?? "", active = true };
		}
	}
}
