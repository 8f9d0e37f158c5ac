/*
 * Resizes the attached UIPanel's clip region once to the screen size scaled to the manual UI
 * height, from Start or an earlier explicit Execute call.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
[RequireComponent(typeof(UIScrollView))]
public class FitResolutionScrollView : MonoBehaviour
{
	[HideInInspector] public bool bExecuted = false;

	private void Start()
	{
		Execute();
	}

	public void Execute()
	{
		if(bExecuted) return;

		Vector2 realSize = new Vector2(Utility.Screen.currentwidth, Utility.Screen.currentHeight);
		// For example, a 1920x1080 screen with manual height 720 gives a ratio of 0.667 and a
		// 1280x720 region.
		var fRatio = Utility.Screen.manualHeight/realSize.y;
		realSize.x = realSize.x * fRatio;
		realSize.y = Utility.Screen.manualHeight;
		var sv = GetComponent<UIPanel>();
		var o = sv.clipOffset; // 영역이 너비결정이면 높이만큼 더커져서 밀림.
		// Half-size offsets put the region's top-left corner at the panel origin.
		o.x = realSize.x * 0.5f;  o.y = -realSize.y * 0.5f;
		sv.clipOffset = o;
		var cR = sv.baseClipRegion;
		cR.x = 0f;
		cR.y = 0f;
		cR.z = realSize.x;
		cR.w = realSize.y;
		sv.baseClipRegion = cR;
		bExecuted = true;
	}
}
