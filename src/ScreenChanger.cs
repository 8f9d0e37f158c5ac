using UnityEngine;
using System.Collections;

/// <summary>
/// The full-screen fade between scenes and between lobby screens. fAlpha 1 is a black screen. Each fade runs
/// through the frame loop on unscaled time and calls its callback when its time is up.
/// </summary>
public class ScreenChanger : MonoBehaviour
{
	public static readonly float fFadeInTime = 0.3f;
	static ScreenChanger s_Changer;

	public float fAlpha;

	public static ScreenChanger GetScreenChanger()
	{
		if (s_Changer == null)
		{
			GameObject go = new GameObject("ScreenChanger");
			DontDestroyOnLoad(go);
			s_Changer = go.AddComponent<ScreenChanger>();
		}
		return s_Changer;
	}

	public void StartScreenChanger(EmptyDelegate onFadedIn)
	{
		fAlpha = 1f;
		StartCoroutine(Fade(0f, fFadeInTime, onFadedIn));
	}

	public void FadeOut(float fTime, EmptyDelegate onFadedOut)
	{
		StartCoroutine(Fade(1f, fTime, onFadedOut));
	}

	/// <summary>Fades out, hands over to cb(newUI, oldUI), waits fSleepTime and fades back in.</summary>
	public void ChangeUI(UIChangerDelegate cb, SUIState newUI, SUIState oldUI, float fFadeTime, float fSleepTime)
	{
		StartCoroutine(CoChangeUI(cb, newUI, oldUI, fFadeTime, fSleepTime));
	}

	IEnumerator CoChangeUI(UIChangerDelegate cb, SUIState newUI, SUIState oldUI, float fFadeTime, float fSleepTime)
	{
		yield return Fade(1f, fFadeTime, null);
		if (cb != null)
			cb(newUI, oldUI);
		yield return Fade(1f, fSleepTime, null);
		yield return Fade(0f, fFadeTime, null);
	}

	IEnumerator Fade(float fTo, float fTime, EmptyDelegate onDone)
	{
		float fFrom = fAlpha;
		float fPassed = 0f;
		while (fPassed < fTime)
		{
			yield return null;
			fPassed += Time.unscaledDeltaTime;
			fAlpha = Mathf.Lerp(fFrom, fTo, fPassed / fTime);
		}
		fAlpha = fTo;
		if (onDone != null)
			onDone();
	}

	/// <summary>Fades out, calls onFadedOut(true) while the screen is black, waits fSleepTime and fades back in.</summary>
	public void FadeOutIn(BoolDelegate onFadedOut, EmptyDelegate onFadedIn, float fFadeTime, float fSleepTime)
	{
		StartCoroutine(CoFadeOutIn(onFadedOut, onFadedIn, fFadeTime, fSleepTime));
	}

	IEnumerator CoFadeOutIn(BoolDelegate onFadedOut, EmptyDelegate onFadedIn, float fFadeTime, float fSleepTime)
	{
		yield return Fade(1f, fFadeTime, null);
		if (onFadedOut != null)
			onFadedOut(true);
		yield return Fade(1f, fSleepTime, null);
		yield return Fade(0f, fFadeTime, onFadedIn);
	}
}
