// Stand-in for NGUI's layout parts (UIPanel, UIScrollView, SpringPanel, SpringPosition, UIGrid, UITable, UIWrapContent, UIViewport, NGUIMath): positions only, nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
	/// <summary>Centre x, y and size z, w of the clip area.</summary>
	public Vector4 baseClipRegion;

	public Vector4 finalClipRegion
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
	}
}

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	Vector3 vStartPos;
	Vector2 vStartOffset;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	void Awake()
	{
		vStartPos = transform.localPosition;
		vStartOffset = panel.clipOffset;
	}

	/// <summary>Back to the place the view had when it was made.</summary>
	public void ResetPosition()
	{
		DisableSpring();
		transform.localPosition = vStartPos;
		panel.clipOffset = vStartOffset;
	}

	public void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null)
			sp.enabled = false;
	}

	/// <summary>Nothing is dragged here, so there is no momentum to clear.</summary>
	public void ClearMomentum() { }
}

/// <summary>Moves a panel to target on the next frame; its clip offset moves the other way, so the view scrolls.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null)
			sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 d = target - transform.localPosition;
		transform.localPosition = target;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null)
			p.clipOffset = p.clipOffset - new Vector2(d.x, d.y);
		enabled = false;
	}
}

/// <summary>Moves an object to target on the next frame, then calls onFinished.</summary>
public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	public bool worldSpace;
	public OnFinished onFinished;

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null)
			sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		if (worldSpace)
			transform.position = target;
		else
			transform.localPosition = target;
		enabled = false;
		if (onFinished != null)
			onFinished();
	}
}

/// <summary>Lays its children out in cells from the top left: along the arrangement, a new line after maxPerLine (0: one line).</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow)
			Reposition();
	}

	public void Reposition()
	{
		repositionNow = false;
		int i = 0;
		foreach (Transform t in transform)
		{
			if (hideInactive && !t.gameObject.activeSelf)
				continue;
			int iLine = maxPerLine > 0 ? i / maxPerLine : 0;
			int iPos = maxPerLine > 0 ? i % maxPerLine : i;
			bool bHorizontal = arrangement == Arrangement.Horizontal;
			t.localPosition = new Vector3((bHorizontal ? iPos : iLine) * cellWidth, -(bHorizontal ? iLine : iPos) * cellHeight, t.localPosition.z);
			i++;
		}
	}
}

/// <summary>Lays its children out in rows of `columns` (0: one row), each cell as big as the widgets it holds plus padding.</summary>
public class UITable : MonoBehaviour
{
	public enum Direction { Down, Up }

	public int columns;
	public Direction direction = Direction.Down;
	public Vector2 padding;
	public bool hideInactive = true;
	public bool repositionNow;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow)
			Reposition();
	}

	public void Reposition()
	{
		repositionNow = false;
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform)
			if (!hideInactive || t.gameObject.activeSelf)
				list.Add(t);
		if (list.Count == 0)
			return;
		int iCols = columns > 0 ? columns : list.Count;
		Bounds[] arrBounds = new Bounds[list.Count];
		float[] arrWidth = new float[iCols];
		float[] arrHeight = new float[(list.Count + iCols - 1) / iCols];
		for (int i = 0; i < list.Count; i++)
		{
			arrBounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
			arrWidth[i % iCols] = Mathf.Max(arrWidth[i % iCols], arrBounds[i].size.x);
			arrHeight[i / iCols] = Mathf.Max(arrHeight[i / iCols], arrBounds[i].size.y);
		}
		float y = 0f;
		for (int r = 0; r < arrHeight.Length; r++)
		{
			float x = 0f;
			for (int c = 0; c < iCols && r * iCols + c < list.Count; c++)
			{
				int i = r * iCols + c;
				Vector3 p = list[i].localPosition;
				p.x = x + padding.x - arrBounds[i].min.x;
				p.y = direction == Direction.Down ? -(y + padding.y) - arrBounds[i].max.y : y + padding.y - arrBounds[i].min.y;
				list[i].localPosition = p;
				x += arrWidth[c] + padding.x * 2f;
			}
			y += arrHeight[r] + padding.y * 2f;
		}
	}
}

/// <summary>Lays its children (inactive ones too) in a column downwards, itemSize apart, and has each filled:
/// child i shows item -i, as rows count downwards into negative indices (hence a negative minIndex).</summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;

	public GameObject cachedGameObject { get { return gameObject; } }

	void Start() { ResetChildPositions(); }

	public void ResetChildPositions()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			t.localPosition = new Vector3(0f, -i * itemSize, 0f);
			if (onInitializeItem != null)
				onInitializeItem(t.gameObject, i, -i);
		}
	}
}

public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
}

public static class NGUIMath
{
	/// <summary>Box around the active widgets under content (content too), relative to relativeTo's position.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		bool bAny = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			Vector2 vPivot = w.pivotOffset;
			Vector3 vMin = w.transform.position - relativeTo.position - new Vector3(vPivot.x * w.width, vPivot.y * w.height, 0f);
			if (!bAny)
				b = new Bounds(vMin, Vector3.zero);
			else
				b.Encapsulate(vMin);
			b.Encapsulate(vMin + new Vector3(w.width, w.height, 0f));
			bAny = true;
		}
		return b;
	}

	public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }
}
