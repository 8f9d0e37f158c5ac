// Stand-in for UnityEngine.Input: reads what a test or the player feeds through PressKey/HoldKey/ReleaseKey/ClickMouse/SetMouse/SetTouches/SetAxis.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// A press fed now is down (and held) during the next frame and up in the frame after it.
		static HashSet<KeyCode> s_setQueued = new HashSet<KeyCode>(), s_setDown = new HashSet<KeyCode>(), s_setUp = new HashSet<KeyCode>(), s_setHeld = new HashSet<KeyCode>();
		static Dictionary<string, float> s_dicAxis = new Dictionary<string, float>();
		static Touch[] s_touches = new Touch[0];
		// Keys pressed with HoldKey stay held until ReleaseKey.
		static HashSet<KeyCode> s_setHold = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		public static void PressKey(KeyCode key) { lock (s_setQueued) s_setQueued.Add(key); }
		public static void ClickMouse(int button, Vector3 position) { mousePosition = position; PressKey(KeyCode.Mouse0 + button); }
		public static void SetMouse(Vector3 position) { mousePosition = position; }
		public static void HoldKey(KeyCode key) { lock (s_setQueued) { s_setQueued.Add(key); s_setHold.Add(key); } }
		public static void ReleaseKey(KeyCode key) { lock (s_setQueued) s_setHold.Remove(key); }
		public static void SetTouches(params Touch[] touches) { s_touches = touches ?? new Touch[0]; }
		public static void SetAxis(string axisName, float value) { s_dicAxis[axisName] = value; }

		internal static void BeginFrame()
		{
			s_setUp.Clear();
			lock (s_setQueued)
			{
				foreach (KeyCode key in s_setHeld)
					if (!s_setHold.Contains(key))
						s_setUp.Add(key);
				s_setHeld.ExceptWith(s_setUp);
				s_setDown = new HashSet<KeyCode>(s_setQueued);
				s_setQueued.Clear();
			}
			s_setHeld.UnionWith(s_setDown);
		}
		internal static void Reset()
		{
			s_setQueued.Clear(); s_setDown.Clear(); s_setUp.Clear(); s_setHeld.Clear(); s_setHold.Clear();
			s_dicAxis.Clear();
			s_touches = new Touch[0];
			mousePosition = Vector3.zero;
		}

		public static bool GetKeyDown(KeyCode key) { return s_setDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return s_setHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_setUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		// Unity's default input setup maps Fire1/2/3 to the mouse buttons.
		static KeyCode Button(string buttonName) { return buttonName == "Fire2" ? KeyCode.Mouse1 : buttonName == "Fire3" ? KeyCode.Mouse2 : KeyCode.Mouse0; }
		public static bool GetButtonDown(string buttonName) { return GetKeyDown(Button(buttonName)); }
		public static bool GetButton(string buttonName) { return GetKey(Button(buttonName)); }
		public static bool GetButtonUp(string buttonName) { return GetKeyUp(Button(buttonName)); }
		/// <summary>
		/// An axis never fed through SetAxis reads 0 here, whereas Unity throws an
		/// ArgumentException for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { float f; return s_dicAxis.TryGetValue(axisName, out f) ? f : 0f; }
		public static int touchCount { get { return s_touches.Length; } }
		public static Touch GetTouch(int index) { return s_touches[index]; }
	}
}
