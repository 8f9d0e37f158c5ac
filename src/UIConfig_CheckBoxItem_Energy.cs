/*
 * On/off option tied to a group of scroll-bar options. Turning it on asks for confirmation, and if
 * accepted sets every target scroll bar to 0 and shows the on mark. value reads "1" only while the
 * on mark is active, and that is what the base class saves on disable. The stored state is shown
 * one frame after enable. Callback_ChangedTarget switches the option off when it is on.
 */
using UnityEngine;
using System.Collections;

public class UIConfig_CheckBoxItem_Energy : UIConfig_Item
{
    [SerializeField]
    UIConfig_ScrollBarItem[] EnergyTargets;
    [SerializeField]
    GameObject CheckOn;
    [SerializeField]
    GameObject CheckOff;

    public override string value
    {
        get
        {
            if (CheckOn != null)
            {
                return CheckOn.activeSelf ? UIConfig_Item.string_one : UIConfig_Item.string_zero;
            }

            // Without an on mark the option reads as off, unlike the plain checkbox item, which
            // then reads as on.
            return UIConfig_Item.string_zero;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        bool bCheck = int.Parse(ConfigManager.instance.GetWantedValue(configType)) == 1 ? true : false;
        StartCoroutine(WaitFrameForInit(bCheck));        
    }
    
    IEnumerator WaitFrameForInit(bool bCheck)
    {
        yield return null;

        CheckOn.SetActive(bCheck);
        CheckOff.SetActive(!bCheck);
    }

    public void OnClick_On()
    {
        Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, Callback_MessageBox, Localization.Get(LocKeys.LOC_Notice), Localization.Get(LocKeys.ApplyEnergy_Restart), null);
    }

    void Callback_MessageBox(bool bResult)
    {
        if (bResult == true)
        {
            ChangeLowerEnergy();

            CheckOn.SetActive(true);
            CheckOff.SetActive(false);
        }
    }

    public void OnClick_Off()
    {
        CheckOn.SetActive(false);
        CheckOff.SetActive(true);
    }

    void ChangeLowerEnergy()
    {
        if (EnergyTargets == null)
            return;

        for (int i = 0; i < EnergyTargets.Length; i++)
        {
            EnergyTargets[i].scrollBar.value = 0f;
        }
    }

    public void Callback_ChangedTarget()
    {
        if (CheckOn.activeSelf == true)
            OnClick_Off();
    }
}
