using UnityEngine;

/// <summary>
/// A strip of tab buttons: a click on a tab selects it and calls SelectedCallback with its index.
/// </summary>
public class SimpleTabs : MonoBehaviour
{
	public UIButton[] Tabs;

	public IntDelegate SelectedCallback;
	public int SelectedIndex = -1;

	/// <summary>isForceClick selects the first tab at once.</summary>
	public void Init(bool isForceClick)
	{
		for (int i = 0; i < Tabs.Length; i++)
		{
			int index = i;
			Tabs[i].onClick.Add(new EventDelegate(() => OnClickTab(index)));
		}
		if (isForceClick)
			ForceClickTab(0);
	}

	/// <summary>A click on the tab already selected does nothing.</summary>
	public void OnClickTab(int index)
	{
		if (index != SelectedIndex)
			ForceClickTab(index);
	}

	/// <summary>Selects the tab even when it is selected already, so its content is built again.</summary>
	public void ForceClickTab(int index)
	{
		SelectedIndex = index;
		if (SelectedCallback != null)
			SelectedCallback(index);
	}

	public void SetActiveTab(int index, bool bActive)
	{
		Tabs[index].gameObject.SetActive(bActive);
	}
}
