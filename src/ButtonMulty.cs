using UnityEngine;

/// <summary>
/// A row of tab buttons of which one is selected; a click on a tab (or ForceClickButton) selects it and
/// hands its index to eventDele.
/// </summary>
public class ButtonMulty : MonoBehaviour
{
	public UIButton[] Buttons = new UIButton[0];
	public IntDelegate eventDele;

	void Awake()
	{
		for (int i = 0; i < Buttons.Length; ++i)
		{
			int iIndex = i;
			Buttons[i].onClick.Add(new EventDelegate(() => ForceClickButton(iIndex)));
		}
	}

	/// <summary>The selected tab shows as pressed (disabled); the others can be clicked.</summary>
	public void ForceClickButton(int iIndex)
	{
		for (int i = 0; i < Buttons.Length; ++i)
			Buttons[i].isEnabled = i != iIndex;
		if (eventDele != null)
			eventDele(iIndex);
	}
}
