using UnityEngine;

/// <summary>
/// The settings, kept in PlayerPrefs as strings under the ConfigType name. Stepped settings hold a step index,
/// volumes a 0-1 float, on/off settings 1 or 0.
/// </summary>
public class ConfigManager : Singleton<ConfigManager>
{
	public string GetWantedValue(ConfigType type)
	{
		return PlayerPrefs.GetString(type.ToString(), GetDefaultValue(type));
	}

	public void SetValue(ConfigType type, string value)
	{
		PlayerPrefs.SetString(type.ToString(), value);
	}

	// Graphic quality and frame rate start at the middle of 3 steps, resolution at the top; volumes full, on/off settings on.
	static string GetDefaultValue(ConfigType type)
	{
		return type == ConfigType.CT_Resolution ? "2" : "1";
	}

	public bool GetWantedBool(ConfigType type)
	{
		return GetWantedValue(type) == "1";
	}
}
