/*
 * Base for one settings row. On enable the name label shows the localized text keyed by the config
 * type's name, and on disable ApplyValue saves value to ConfigManager. Subclasses override value
 * and OnEnable to read their own controls.
 */
using UnityEngine;

public class UIConfig_Item : MonoBehaviour
{
    public UILabel LB_Name;
    public ConfigType configType = ConfigType.CT_Max;

    public static string string_one = "1";
    public static string string_zero = "0";

    protected virtual void OnEnable()
    {
        if (LB_Name != null)
            LB_Name.text = Localization.Get(configType.ToString());
    }

    public virtual string value
    {
        get
        {
            return UIConfig_Item.string_one;
        }
    }

    public virtual void ApplyValue()
    {
        ConfigManager.instance.SetValue(configType, value);
    }

    protected virtual void OnDisable()
    {
        ApplyValue();
    }
}
