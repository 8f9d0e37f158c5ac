using UnityEngine;

/// <summary>
/// Turns an object's local Euler angles from where they are to a target over the duration.
/// </summary>
public class SimpleTweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static SimpleTweenRotation Begin(GameObject go, Vector3 to, float duration, Style style)
	{
		SimpleTweenRotation comp = Begin<SimpleTweenRotation>(go, duration);
		comp.from = go.transform.localEulerAngles;
		comp.to = to;
		comp.style = style;
		return comp;
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localEulerAngles = Vector3.Lerp(from, to, factor);
	}
}
