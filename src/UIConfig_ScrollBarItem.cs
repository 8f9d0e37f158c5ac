/*
 * Slider option that maps a stored setting onto an NGUI scroll bar and back. Graphic quality,
 * resolution and frame rate are stepped: they store a step index and fall back to 3 steps. Other
 * types store the raw 0–1 position. Volume types are saved on every change, while the rest are
 * saved when the row is disabled.
 */
using UnityEngine;

public class UIConfig_ScrollBarItem : UIConfig_Item
{
    public UIScrollBar scrollBar;
    public int Steps = 0;

    /// <summary>
    /// Start runs once, so the change handler is added once however often the row is re-enabled.
    /// </summary>
    void Start()
    {
        if (scrollBar != null)
        {
            scrollBar.onChange.Add(new EventDelegate(OnChange));
        }   
    }

    void OnChange()
    {
        if(configType == ConfigType.CT_BGMVolume || configType == ConfigType.CT_EffectSoundVolume)
            ApplyValue();

		// Without MRT support, graphic quality above 0.6 is pushed back to 0.5, which is the
		// middle step when there are 3 steps.
		if (configType == ConfigType.CT_GraphicQuality && !MRT.isSupportedMRT && scrollBar.value > 0.6f)
		{
			Singleton_AssetUI<Popup_TooltipCenter>.instance.ShowTooltip(Localization.Get(LocKeys.Config_NotSupportMRT), 0, 1.3f);
			scrollBar.value = 0.5f;
		}
    }

    public override string value
    {
        get 
        {
            if (scrollBar == null)
                return UIConfig_Item.string_zero;

            switch (configType)
            {
            case ConfigType.CT_GraphicQuality:
            case ConfigType.CT_Resolution:
            case ConfigType.CT_FrameRate:
                {
                    // Converts the position to an index: with 3 steps the offset is 2, so 0.5
                    // gives 1 and 0.8 gives round(1.6) = 2.
                    float offset = scrollBar.numberOfSteps - 1;
                    int value = Mathf.RoundToInt( scrollBar.value * offset );

                    return value.ToString();
                }

            default:
                {
                    // Non-stepped types store the float as text, which OnEnable parses back.
                    return scrollBar.value.ToString();
                }
            }
        }
    }

    public void OnClickIncrease()
    {
        if (scrollBar != null)
        {
            if (scrollBar.numberOfSteps > 0)
            {
                // One step's distance, for example 0.25 with 5 steps; with no steps set, each
                // click moves 0.1 instead.
                float stepValue = 1f / (scrollBar.numberOfSteps - 1);
                scrollBar.value += stepValue;
            }
            else
            {
                scrollBar.value += 0.1f;
            }
        }
    }

    public void OnClickDecrease()
    {
        if (scrollBar != null)
        {
            if (scrollBar.numberOfSteps > 0)
            {
                float stepValue = 1f / (scrollBar.numberOfSteps - 1);
                scrollBar.value -= stepValue;
            }
            else
            {
                scrollBar.value -= 0.1f;
            }
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        if (scrollBar != null)
        {
            // Steps from the inspector replace the scroll bar's own, and a stepped type left at 0
            // gets 3.
            scrollBar.numberOfSteps = Steps;

            string setString    = ConfigManager.instance.GetWantedValue(configType);
            float setValue      = float.Parse(setString);
            bool bStepIndex     = false;

            switch(configType)
            {
            case ConfigType.CT_GraphicQuality:
            case ConfigType.CT_Resolution:
            case ConfigType.CT_FrameRate:
                {
                    bStepIndex = true;
                    if (scrollBar.numberOfSteps == 0)
                    {
                        scrollBar.numberOfSteps = 3;
                    }
                }
                break;
            }

            // Converts the stored step index of a stepped type back to a 0–1 position: index 2
            // with 3 steps gives 2 * 0.5 = 1. Other types store the 0–1 position itself.
            if (bStepIndex)
            {
                float stepValue = 1f / (scrollBar.numberOfSteps - 1);
                scrollBar.value = setValue * stepValue;
            }
            else
            {
                scrollBar.value = setValue;          
            }
		}
    }
}
