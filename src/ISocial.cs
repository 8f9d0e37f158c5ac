/*
 * Declares the callback type that receives the new and the previous SUIState.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using NetMessage;

public delegate void UIChangerDelegate(SUIState NewUI, SUIState OldUI);
