/*
 * Tests the settings items. Each item is made from its Resources prefab after configType is set on
 * the prefab, and sliders also get their step count. Values are put in through ConfigManager and
 * read back through Stored. Items write their value when they are disabled, so each test
 * deactivates an item before reading what it saved.
 */
using UnityEngine;
using Xunit;

[Collection("World")]
public class SettingsTests
{
	/// <summary>An item from its prefab, set up as its inspector would be before it is made.</summary>
	static T Make<T>(ConfigType type, int iSteps = 0) where T : UIConfig_Item
	{
		T prefab = Resources.Load<T>(typeof(T).Name);
		// The type, and the slider steps, are set on the prefab before Instantiate, so the copy
		// already carries them when its own setup runs.
		prefab.configType = type;
		if (prefab is UIConfig_ScrollBarItem)
			(prefab as UIConfig_ScrollBarItem).Steps = iSteps;
		return Object.Instantiate(prefab);
	}

	static GameObject Button(EventDelegate.Callback cb)
	{
		UIButton bt = new GameObject("Button").AddComponent<UIButton>();
		bt.onClick.Add(new EventDelegate(cb));
		return bt.gameObject;
	}

	static string Stored(ConfigType type)
	{
		return ConfigManager.instance.GetWantedValue(type);
	}

	[Fact]
	public void ItemShowsItsLabelAndSavesOnDisable()
	{
		TestWorld.Reset();
		// With "0" stored, the frame-rate item saves "1" when it is disabled.
		ConfigManager.instance.SetValue(ConfigType.CT_FrameRate, "0");
		UIConfig_Item item = Make<UIConfig_Item>(ConfigType.CT_FrameRate);
		Assert.Equal("Frame rate", item.LB_Name.text);
		item.gameObject.SetActive(false);
		Assert.Equal("1", Stored(ConfigType.CT_FrameRate));
	}

	[Fact]
	public void CheckBoxReadsAndSavesOnOff()
	{
		TestWorld.Reset();
		// With nothing stored, the item shows On. After "0" is stored, a new item shows Off.
		Assert.True(Make<UIConfig_CheckBoxItem>(ConfigType.CT_Max).toggle_On.value);
		ConfigManager.instance.SetValue(ConfigType.CT_Max, "0");
		UIConfig_CheckBoxItem item = Make<UIConfig_CheckBoxItem>(ConfigType.CT_Max);
		Assert.True(item.toggle_Off.value);
		Assert.False(item.toggle_On.value);
		Assert.True(NGUITools.Click(item.toggle_On.gameObject));
		item.gameObject.SetActive(false);
		Assert.Equal("1", Stored(ConfigType.CT_Max));
		item.gameObject.SetActive(true);
		// After reopening, a second click on On makes the item save "0" again.
		NGUITools.Click(item.toggle_On.gameObject);
		item.gameObject.SetActive(false);
		Assert.Equal("0", Stored(ConfigType.CT_Max));
	}

	[Fact]
	public void LowEnergyAsksThenLowersSlidersAndTurnsOffOnSliderMove()
	{
		TestWorld.Reset();
		ConfigManager.instance.SetValue(ConfigType.CT_BGMVolume, "0.8");
		ConfigManager.instance.SetValue(ConfigType.CT_Max, "0");
		UIConfig_ScrollBarItem slider = Make<UIConfig_ScrollBarItem>(ConfigType.CT_BGMVolume);
		UIConfig_CheckBoxItem_Energy energy = Make<UIConfig_CheckBoxItem_Energy>(ConfigType.CT_Max);
		// EnergyTargets is private, so it is set through reflection. Each target slider's onChange
		// is wired to the energy item, so moving the slider reaches Callback_ChangedTarget.
		typeof(UIConfig_CheckBoxItem_Energy).GetField("EnergyTargets", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(energy, new UIConfig_ScrollBarItem[] { slider });
		slider.scrollBar.onChange.Add(new EventDelegate(energy.Callback_ChangedTarget));
		GameObject btOn = Button(energy.OnClick_On);
		// Two steps let both items read their stored values; the energy item starts off.
		Engine.Step(2);
		Assert.Equal("0", energy.value);

		NGUITools.Click(btOn);
		PopupMessagebox popup = Object.FindObjectOfType<PopupMessagebox>();
		Assert.Equal("Low energy mode takes effect after a restart. Turn it on?", popup.LbMessage.text);
		// Answering No leaves the slider at 0.8 and the energy item off.
		NGUITools.Click(popup.BtNo.gameObject);
		Assert.Equal(0.8f, slider.scrollBar.value, 3);
		Assert.Equal("0", energy.value);

		NGUITools.Click(btOn);
		// Answering Yes drops the slider to 0, stores 0 for BGM and turns the energy item on.
		NGUITools.Click(Object.FindObjectOfType<PopupMessagebox>().BtYes.gameObject);
		Assert.Equal(0f, slider.scrollBar.value);
		Assert.Equal("0", Stored(ConfigType.CT_BGMVolume));
		Assert.Equal("1", energy.value);

		// Any manual slider move turns the energy item off, and it saves "0" when it is disabled.
		NGUITools.Click(Button(slider.OnClickIncrease));
		Assert.Equal("0", energy.value);
		energy.gameObject.SetActive(false);
		Assert.Equal("0", Stored(ConfigType.CT_Max));
	}

	[Fact]
	public void SliderStepsVolumeAndGraphicQualityWithoutMRT()
	{
		TestWorld.Reset();
		ConfigManager.instance.SetValue(ConfigType.CT_EffectSoundVolume, "0.5");
		UIConfig_ScrollBarItem volume = Make<UIConfig_ScrollBarItem>(ConfigType.CT_EffectSoundVolume);
		ConfigManager.instance.SetValue(ConfigType.CT_GraphicQuality, "2");
		UIConfig_ScrollBarItem quality = Make<UIConfig_ScrollBarItem>(ConfigType.CT_GraphicQuality);
		// Stored step 2 on a three-step bar sits at 1, with steps at 0, 0.5 and 1. Volume is
		// stored as the bar's 0-1 value.
		Assert.Equal(0.5f, volume.scrollBar.value);
		Assert.Equal(3, quality.scrollBar.numberOfSteps);
		Assert.Equal(1f, quality.scrollBar.value);
		Engine.Step();

		NGUITools.Click(Button(volume.OnClickIncrease));
		// One increase moves the volume from 0.5 to 0.6, compared to three decimals.
		Assert.Equal(0.6f, float.Parse(Stored(ConfigType.CT_EffectSoundVolume)), 3);

		// A volume slider given steps in the inspector keeps its 0-1 position across opening and closing.
		UIConfig_ScrollBarItem bgm = Make<UIConfig_ScrollBarItem>(ConfigType.CT_BGMVolume, 11);
		bgm.gameObject.SetActive(false);
		bgm.gameObject.SetActive(true);
		Assert.Equal(1f, bgm.scrollBar.value, 3);

		// Decreasing moves quality from 1 to 0.5. Increasing is then refused because only one
		// render target is supported: a tooltip explains why and hides within 1.5 s.
		NGUITools.Click(Button(quality.OnClickDecrease));
		Assert.Equal(0.5f, quality.scrollBar.value);
		NGUITools.Click(Button(quality.OnClickIncrease));
		Assert.Equal(0.5f, quality.scrollBar.value);
		Popup_TooltipCenter tooltip = Object.FindObjectOfType<Popup_TooltipCenter>();
		Assert.Equal("This device does not support it.", tooltip.LbMessage.text);
		Engine.RunFor(1.5f);
		Assert.False(tooltip.gameObject.activeSelf);
		quality.gameObject.SetActive(false);
		// Quality is saved as a step index, so 0.5 is stored as "1".
		Assert.Equal("1", Stored(ConfigType.CT_GraphicQuality));

		// With four render targets the increase reaches 1, which is saved as "2".
		SystemInfo.supportedRenderTargetCount = 4;
		quality.gameObject.SetActive(true);
		quality.OnClickIncrease();
		SystemInfo.supportedRenderTargetCount = 1;
		Assert.Equal(1f, quality.scrollBar.value);
		quality.gameObject.SetActive(false);
		Assert.Equal("2", Stored(ConfigType.CT_GraphicQuality));
	}

	[Fact]
	public void ScrollViewFitsTheScreenAndWidthScales()
	{
		TestWorld.Reset();
		UnityEngine.Screen.SetResolution(2160, 1080, true);
		Utility.Screen.InitUIResolutionScale();
		FitResolutionScrollView view = Object.Instantiate(Resources.Load<FitResolutionScrollView>("FitResolutionScrollView"));
		Engine.Step();
		UIPanel panel = view.GetComponent<UIPanel>();
		// At 2160x1080 the clip region is 1440x720, and its offset is half the width and minus
		// half the height.
		Assert.Equal(new Vector4(0f, 0f, 1440f, 720f), panel.baseClipRegion);
		Assert.Equal(new Vector2(720f, -360f), panel.clipOffset);

		UnityEngine.Screen.SetResolution(960, 720, true);
		Utility.Screen.InitUIResolutionScale();
		view.Execute();
		// At 960x720 the clip width stays 1440.
		Assert.Equal(1440f, panel.baseClipRegion.z);
		FitWidth fit = Object.Instantiate(Resources.Load<FitWidth>("FitWidth"));
		fit.transform.localScale = new Vector3(2f, 2f, 2f);
		Engine.Step();
		UnityEngine.Screen.SetResolution(1280, 720, true);
		Utility.Screen.InitUIResolutionScale();
		// The FitWidth object was scaled to 2. After the screen changes to 1280x720 its x scale
		// reads 1.5.
		Assert.Equal(1.5f, fit.transform.localScale.x, 3);
	}
}
