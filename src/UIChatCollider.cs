/*
 * Fits a 2D box collider over one fragment (data.text) of a printed chat line so that fragment can
 * be hit-tested. SetCollider measures text with NGUIText using the given bitmap font and centres
 * the box on the fragment, half a line high. SetLine then moves the box down by whole lines, and
 * Clear hides the object. SetCollider relies on the gameObject cached in Awake.
 */
using UnityEngine;
using System;

public class UIChatCollider : MonoBehaviour {
	public static readonly string prefab_UIChatCollider = "UIChatCollider";

	GameObject cachedGameObject;
	Vector2 vStartOffset;
	public bool bShout;

	[HideInInspector]
	public ChatColliderData data;

	public BoxCollider2D collider;

	void Awake() {
		cachedGameObject = gameObject;
	}

	public void SetCollider(UIFont font, string Text, float lineHeight, ChatColliderData InData, bool isShout = false) {
		cachedGameObject.SetActive(true);
		data = InData;
		bShout = isShout;

		NGUIText.bitmapFont = font;
		NGUIText.encoding = true;

		Vector2 v = NGUIText.CalculatePrintedSize(data.text);
		int iFind = Text.IndexOf(data.text, StringComparison.Ordinal);
		// A fragment that does not occur in Text clears the data and hides the collider.
		if(iFind < 0) {
			Clear();
			return;
		}

		Vector2 vPrev = Vector2.zero;
		if(iFind > 0) {
			vPrev = NGUIText.CalculatePrintedSize(Text.Substring(0, iFind));
		}

		// Example: prefix width 40 and fragment width 20 give x = 50, the fragment's centre.
		vStartOffset = new Vector2(vPrev.x + v.x/2f, lineHeight/2f);

		Vector2 vSize = new Vector2(v.x+5f, lineHeight);
		collider.offset = vStartOffset;
		collider.size = vSize;
	}

	public void SetLine(int iLine, float lineHeight) {
		collider.enabled = iLine >= 0;

		Vector2 v = vStartOffset;
		// Example: iLine 2 adds 2 × lineHeight to y, while a negative iLine keeps the start offset
		// and disables the collider.
		for(int i=0; i<iLine; i++) {
			v.y += lineHeight;
		}
		collider.offset = v;

	}

	public void Clear() {
		data = null;
		cachedGameObject.SetActive(false);
	}

	public static UnityEngine.Object GetPrefab_UIChatCollider() {
		return ResourceManager.LoadData<UnityEngine.Object>(AssetBundleNames.UICommon, prefab_UIChatCollider, ResourceManager.StringKeys.ext, false);
	}
}
