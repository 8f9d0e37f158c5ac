// Stand-in for NGUI's controls (EventDelegate, UIButton, UIToggle, UIInput, UIProgressBar, UIScrollBar, UISlider): state and callbacks.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	/// <summary>As a prefab holds it: the method of that name on target, which an instantiated copy takes as its own.</summary>
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public void Execute()
	{
		if (mCallback != null)
			mCallback();
		else if (mTarget != null)
			((Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, mMethodName))();
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate del in list.ToArray())
			del.Execute();
	}
}

public class UIButton : MonoBehaviour
{
	/// <summary>While set, no button takes a click (see NGUITools.Click).</summary>
	public static bool DisableAll;
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	bool bEnabled = true;
	Color colDefault = Color.white;
	string strNormalSprite;

	public GameObject cachedGameObject { get { return gameObject; } }
	public bool isEnabled { get { return enabled && bEnabled; } set { bEnabled = value; } }

	/// <summary>The widget on the button's object takes this colour.</summary>
	public Color defaultColor
	{
		get { return colDefault; }
		set
		{
			colDefault = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null)
				w.color = value;
		}
	}

	/// <summary>The sprite on the button's object shows this sprite.</summary>
	public string normalSprite
	{
		get { return strNormalSprite; }
		set
		{
			strNormalSprite = value;
			UISprite sp = GetComponent<UISprite>();
			if (sp != null)
				sp.spriteName = value;
		}
	}

	protected virtual void OnClick()
	{
		if (current == null && isEnabled)
		{
			current = this;
			EventDelegate.Execute(onClick);
			current = null;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;

	/// <summary>Non-zero: turning one toggle of the group on turns the others off.</summary>
	public int group;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool bValue;

	public bool value
	{
		get { return bValue; }
		set
		{
			if (bValue == value)
				return;
			bValue = value;
			if (value && group != 0)
				foreach (UIToggle t in FindObjectsOfType<UIToggle>())
					if (t != this && t.group == group)
						t.value = false;
			UIToggle prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}

	// A click turns the toggle over; an "on" toggle of a group stays on unless the group may have none.
	void OnClick()
	{
		if (enabled && (!bValue || group == 0 || optionCanBeNone))
			value = !bValue;
	}
}

/// <summary>An input is tapped through its collider.</summary>
[RequireComponent(typeof(BoxCollider2D))]
public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public string defaultText = "";
	public int characterLimit;
	public bool isSelected;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	string strValue = "";

	public string value
	{
		get { return strValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit)
				v = v.Substring(0, characterLimit);
			if (v == strValue)
				return;
			strValue = v;
			if (label != null)
				label.text = v.Length > 0 ? v : defaultText;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	/// <summary>What the return key does.</summary>
	public void Submit()
	{
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}

	/// <summary>A tap selects the input unless its collider is off.</summary>
	void OnClick()
	{
		BoxCollider2D col = GetComponent<BoxCollider2D>();
		isSelected = col == null || col.enabled;
	}

	void Update()
	{
		if (isSelected && Input.GetKeyDown(KeyCode.Return))
			Submit();
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	/// <summary>More than one: value snaps to 0, 1/(steps-1), ... 1.</summary>
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float fValue = 1f;

	public float value
	{
		get { return numberOfSteps > 1 ? Mathf.Round(fValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : fValue; }
		set
		{
			float fBefore = this.value;
			fValue = Mathf.Clamp01(value);
			if (fBefore == this.value)
				return;
			UIProgressBar prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}
}

public class UIScrollBar : UIProgressBar { }

public class UISlider : UIProgressBar { }
