// Stand-in for NGUI's helpers (NGUITools, NGUIText, BetterList, UITweener), plus NGUITools.Click for tests and the player.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class NGUITools
{
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform t in go.transform)
			SetLayer(t.gameObject, layer);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null)
			Object.DestroyImmediate(obj);
	}

	/// <summary>A tap on go, as NGUI's input delivers it: every script on go gets OnClick. Nothing happens
	/// when go is inactive, or it has a button that is off or all buttons are off (UIButton.DisableAll).</summary>
	public static bool Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
			return false;
		UIButton btn = go.GetComponent<UIButton>();
		if (btn != null && (!btn.isEnabled || UIButton.DisableAll))
			return false;
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}

public static class NGUIText
{
	public static UIFont bitmapFont;
	public static bool encoding;

	static readonly Regex s_regSymbol = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|-|/?[bisuc]|/?su[bp]|url=[^\]]*|/url)\]");

	/// <summary>The text without NGUI markup such as [ff0000], [-], [b], [url=...].</summary>
	public static string StripSymbols(string text)
	{
		return text == null ? null : s_regSymbol.Replace(text, "");
	}

	/// <summary>No glyphs here: each character is a square of the font's size, one line per '\n'.</summary>
	public static Vector2 CalculatePrintedSize(string text)
	{
		if (string.IsNullOrEmpty(text))
			return Vector2.zero;
		if (encoding)
			text = StripSymbols(text);
		int iSize = bitmapFont != null ? bitmapFont.defaultSize : 16;
		string[] lines = text.Split('\n');
		int iMax = 0;
		foreach (string line in lines)
			iMax = Math.Max(iMax, line.Length);
		return new Vector2(iMax * iSize, lines.Length * iSize);
	}
}

public class BetterList<T>
{
	public T[] buffer;
	public int size;

	public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

	public void Add(T item)
	{
		if (buffer == null || size == buffer.Length)
			Array.Resize(ref buffer, Math.Max(size * 2, 32));
		buffer[size++] = item;
	}

	public void RemoveAt(int index)
	{
		if (buffer == null || index < 0 || index >= size)
			return;
		--size;
		Array.Copy(buffer, index + 1, buffer, index, size - index);
		buffer[size] = default(T);
	}

	public void Clear() { size = 0; }

	public void Release()
	{
		size = 0;
		buffer = null;
	}
}

/// <summary>Base of tweens: OnUpdate gets the factor 0..1 each frame over duration, then onFinished runs (Style.Once).</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Style style = Style.Once;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float fFactor;
	bool bForward = true;

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.style = Style.Once;
		comp.duration = duration;
		comp.fFactor = 0f;
		comp.bForward = true;
		comp.enabled = true;
		return comp;
	}

	public void PlayForward() { Play(true); }

	public void Play(bool forward)
	{
		bForward = forward;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		fFactor = bForward ? 0f : 1f;
		OnUpdate(fFactor, false);
	}

	protected virtual void Update()
	{
		float fStep = duration > 0f ? Time.deltaTime / duration : 1f;
		fFactor += bForward ? fStep : -fStep;
		bool bEnd = fFactor >= 1f || fFactor <= 0f;
		if (bEnd && style == Style.Loop)
			fFactor = bForward ? 0f : 1f;
		else if (bEnd && style == Style.PingPong)
			bForward = !bForward;
		fFactor = Mathf.Clamp01(fFactor);
		OnUpdate(fFactor, bEnd && style == Style.Once);
		if (bEnd && style == Style.Once)
		{
			enabled = false;
			current = this;
			EventDelegate.Execute(onFinished);
			current = null;
		}
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
