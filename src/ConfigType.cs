/// <summary>
/// The settings; each name is its PlayerPrefs key and its localization key.
/// </summary>
public enum ConfigType
{
	CT_BGMVolume,
	CT_EffectSoundVolume,
	CT_GraphicQuality,
	CT_Resolution,
	CT_FrameRate,
	CT_Push_Key,
	CT_Push_BattleStones,
	CT_Push_Trainer,
	CT_Push_Research,
	CT_AutoQuit,
	CT_VibrationAfterBattle,
	CT_Max
}
