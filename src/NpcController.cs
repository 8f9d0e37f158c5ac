/*
 * Drives an NPC's reactions to touch, entering and success: it builds a voice clip name and a
 * localization key from per-type settings, plays the voice through the sound manager and shows the
 * localized line on a linked label. CreateComponent attaches the component or reuses an existing
 * one, then calls InitPath to choose the settings, and LinkScript supplies the label. While the
 * component is enabled, it listens to the model view's animation delegate, and each call plays a
 * random touch reaction. PlayVoice and PlayScript share one string builder from Utility.Game and
 * clear it before and after use.
 */
using UnityEngine;

public class NpcController : MonoBehaviour
{
    #region Enum
    public enum eNpcType
    {
        Spell,
        Summon,
        Kabbalah,
        Treasure,
    }

    /// <summary>
    /// The state's ToString text is appended into the localization key by PlayScript, so renaming a
    /// member changes which keys are looked up.
    /// </summary>
    public enum eBehaviourState
    {
        Touch,
        Enter,
        Success,
    }
    #endregion Enum

    #region Field
    private UILabel LbScript;

    /// <summary>
    /// Exclusive upper bound for the random touch index; zero turns touch reactions off in
    /// OnClick_Model.
    /// </summary>
    private int CanTouchCount;
    /// <summary>
    /// Prefix of the touch clips, to which a two-digit index is appended; for example, index 3
    /// gives "voice_npc_chew_03".
    /// </summary>
    private string Voice_Touch;
    private string Voice_Enter;
    private string Voice_Success;
    /// <summary>
    /// Localization key prefix; when it is empty, PlayScript shows nothing.
    /// </summary>
    private string Loc_Script;
    #endregion Field

    #region Unity Event
    void OnEnable()
    {
        // Added here and removed in OnDisable, so a disabled NPC does not react to model clicks.
        Singleton_AssetUI<ModelViewController>.instance.Animation_delegate += OnClick_Model;
    }

    void OnDisable()
    {
        Singleton<SoundManager>.instance.ClearType(eSoundType.SoundsVoice);

        Singleton_AssetUI<ModelViewController>.instance.Animation_delegate -= OnClick_Model;
    }
    #endregion Unity Event

    #region Method
    /// <summary>
    /// An empty string marks a reaction with no voice or no text, because PlayVoice and PlayScript
    /// skip empty values. A value outside the four cases leaves every field as it was.
    /// </summary>
    public void InitPath(eNpcType npc_type)
    {
        switch (npc_type)
        {
            case eNpcType.Spell:
                {
                    CanTouchCount = 0;
                    Voice_Touch = string.Empty;
                    Voice_Enter = "voice_npc_spell_enter";
                    Voice_Success = "voice_npc_spell_success";
                    Loc_Script = string.Empty;
                }
                break;

            case eNpcType.Summon:
                {
                    CanTouchCount = 5;
                    Voice_Touch = "voice_npc_chew_";
                    Voice_Enter = "voice_npc_chew_enter";
                    Voice_Success = string.Empty;
                    Loc_Script = string.Empty;
                }
                break;

            case eNpcType.Kabbalah:
                {
                    CanTouchCount = 5;
                    Voice_Touch = "voice_npc_kabalah_";
                    Voice_Enter = "voice_npc_kabalah_enter";
                    Voice_Success = "voice_npc_kabalah_skillup";
                    Loc_Script = "KabbalahSay";
                }
                break;

            case eNpcType.Treasure:
                {
                    CanTouchCount = 5;
                    Voice_Touch = "voice_npc_treasure_";
                    Voice_Enter = "voice_npc_treasure_enter";
                    Voice_Success = string.Empty;
                    Loc_Script = "TreasureSay";
                }
                break;
        }
    }

    public void LinkScript(UILabel script)
    {
        LbScript = script;
    }


    private void OnClick_Model()
    {
        if (CanTouchCount <= 0)
            return;

        // The int overload excludes the maximum, so a count of 5 yields indices 0 to 4.
        int _rand = Random.Range(0, CanTouchCount);
        PlayBehaviour(eBehaviourState.Touch, _rand);
    }

    /// <summary>
    /// The default index of -1 adds no suffix; for example, Enter for Kabbalah plays
    /// "voice_npc_kabalah_enter" as it stands.
    /// </summary>
    public void PlayBehaviour(eBehaviourState state, int index = -1)
    {
        PlayVoice(state, index);
        PlayScript(state, index);
    }
    #endregion Method

    private void PlayVoice(eBehaviourState state, int index)
    {
        // The builder is shared, so it is emptied before use in case other code left text in it.
        Utility.Game.sharedSB.Length = 0;
        switch (state)
        {
            case eBehaviourState.Touch: Utility.Game.sharedSB.Append(Voice_Touch); break;
            case eBehaviourState.Enter: Utility.Game.sharedSB.Append(Voice_Enter); break;
            case eBehaviourState.Success: Utility.Game.sharedSB.Append(Voice_Success); break;
        }

        if (Utility.Game.sharedSB.Length > 0)
        {
            if (index >= 0)
                Utility.Game.sharedSB.Append(index.ToString("D2"));

            // Voices already playing are cleared first so a new reaction does not overlap the
            // previous one.
            Singleton<SoundManager>.instance.ClearType(eSoundType.SoundsVoice);
            Singleton<SoundManager>.instance.Active(null, Utility.Game.sharedSB.ToString(), eSoundType.SoundsVoice);

            Utility.Game.sharedSB.Length = 0;
        }
    }

    private void PlayScript(eBehaviourState state, int index = -1)
    {
        if (LbScript == null || string.IsNullOrEmpty(Loc_Script))
            return;

        Utility.Game.sharedSB.Length = 0;

        Utility.Game.sharedSB.Append(Loc_Script);
        // For example, Kabbalah with Touch and index 2 gives the key "KabbalahSayTouch02".
        Utility.Game.sharedSB.Append(state.ToString());
        if (index >= 0)
            Utility.Game.sharedSB.Append(index.ToString("D2"));

        // The label changes only when the key exists; otherwise it keeps its previous text.
        if (Localization.Exists(Utility.Game.sharedSB.ToString()))
            LbScript.text = Localization.Get(Utility.Game.sharedSB.ToString());

        Utility.Game.sharedSB.Length = 0;
    }

    /// <summary>
    /// Reuses a component already on the object, so repeated calls re-initialize one component
    /// instead of adding more.
    /// </summary>
    public static NpcController CreateComponent(GameObject go, eNpcType npc_type)
    {
        NpcController _comp = go.GetComponent<NpcController>();
        if (_comp == null)
            _comp = go.AddComponent<NpcController>();

        _comp.InitPath(npc_type);

        return _comp;
    }
}
