using UnityEngine;

/// <summary>
/// A bar showing a share from 0 to 1.
/// </summary>
public class SimpleSlider : MonoBehaviour
{
	public UISlider Slider;

	public void SetSliderValue(float fValue)
	{
		Slider.value = fValue;
	}
}
