/*
 * On/off option built from two toggles. OnEnable turns on the toggle that matches the stored value
 * (1 means on, any other number means off), and value reports "1" or "0" from the on toggle, or
 * "1" when there is no on toggle.
 */
using UnityEngine;

public class UIConfig_CheckBoxItem : UIConfig_Item
{
	public UIToggle toggle_On;
	public UIToggle toggle_Off;

	public override string value
    {
        get 
		{
			if( toggle_On != null)
			{
				return toggle_On.value ? UIConfig_Item.string_one : UIConfig_Item.string_zero;
			}

			return UIConfig_Item.string_one; 
		}
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        bool bCheck = int.Parse( ConfigManager.instance.GetWantedValue(configType) ) == 1 ? true : false;

        if (toggle_On != null && bCheck)
            toggle_On.value = true;
        
        if (toggle_Off != null && !bCheck)
            toggle_Off.value = true;        
    }
}
