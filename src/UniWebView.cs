public delegate void OnVoidDelegate();

public enum UniWebViewTransitionEdge {
	/// <summary>
	/// None is 0, so a default-initialized edge means no transition.
	/// </summary>
	None   = 0,
	Top    = 1,
	Left   = 2,
	Bottom = 3,
	Right  = 4
}

/// Used in #UniWebViewEventHandler#EnterFullScreen and #UniWebViewEventHandler#ExitFullScreen
/// event.
public enum UniWebViewOrientation {
	Portrait   = 0,
	LandScape  = 1
}
