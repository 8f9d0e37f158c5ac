/*
 * Keeps a lazily created, scene-persistent component that schedules and cancels Android local push
 * notifications, fingerprints the loaded assemblies, and quits the app after a delay or after a
 * long idle period. When the app pauses or the component is destroyed, RegisterAlarm schedules one
 * notification for each enabled push option, with a delay worked out from account timers. On
 * resume and at Start those notifications are cancelled again, and bRegisterAlarm stops a second
 * registration in between. Every notification is sent through SendLocalPushAlarm, which adds a
 * fixed 30-second margin and calls into the current Android activity. Update runs both the delayed
 * exit begun by DelayGameExit and a 30-minute idle quit that touches, level loads and battle end
 * reset.
 */
using UnityEngine;
using AssetBundles;
using System.Text;
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Collections;
using JsonFx.Json;
using System.Collections.Generic;

// 알람
public partial class AlarmManager : MonoBehaviour
{
    private static AlarmManager Instance;

    #region Properties
    /// <summary>
    /// Singleton 객체의 자기 자신을 반환합니다.
    /// static 변수는 Instance의 참조에 대한 접근을 제공합니다.
    /// </summary>
    public static AlarmManager instance
    {
        get
        {
            // The first access creates a GameObject kept across scene loads and attaches the
            // component, so later accesses return that same object.
            if (Instance == null)
            {
                GameObject go = new GameObject("AlarmManager");
                DontDestroyOnLoad(go);
                Instance = go.AddComponent<AlarmManager>();
            }

            return Instance;
        }
    }

    /// <summary>
    /// True once RegisterAlarm has run to the end; it blocks another registration until
    /// UnRegisterAlarm clears it, so a pause followed by OnDestroy schedules only once.
    /// </summary>
    public bool bRegisterAlarm;

    /// <summary>
    /// Set by DelayGameExit; while true, Update only waits for the exit delay and skips the idle
    /// check.
    /// </summary>
    public bool bDelayGameExit;

    #endregion

    void Start()
    {
        // Clears reminders left scheduled by an earlier pause or shutdown, since the player is now
        // in the app.
        UnRegisterAlarm();
    }


    public void WakeUp()
    {

    }

    void OnApplicationPause(bool bPause)
    {

        // true means the app is going to the background, so reminders are scheduled; false means
        // it has returned, so they are cancelled.
        if (bPause) //Pause(out), Restart(in)
        {

            RegisterAlarm();

            Vungle.onPause();
        }
        else
        {

            UnRegisterAlarm();

            Vungle.onResume();
        }




    }

    void OnDestroy()
    {
        // Also schedules on destruction, so reminders are set even without a prior pause; the
        // bRegisterAlarm guard prevents a duplicate when a pause already registered.
        RegisterAlarm();
    }

    public void RegisterBigBossAlarm()
    {
        // The big-boss notice needs a valid, created account; it is sent with delay 0, so it fires
        // after only the 30-second margin.
        if (!AccountInfo.IsValidate) return;

        if (!AccountInfo.IsInstantiate()) return;

        SendLocalPushAlarm((int)AppPush.eID.BigBoss, Localization.Get(LocKeys.Game_Name), Localization.Get(LocKeys.PushMsg_FoundBigBoss), 0);

    }

    public void UnRegisterBigBossAlarm()
    {
        // UnRegisterAlarm does not cancel this ID, so the big-boss notice is cancelled only here.
        CancelLocalPushAlarm((int)AppPush.eID.BigBoss);

    }

    void RegisterAlarm()
    {

        if (bRegisterAlarm) return;

        if (!AccountInfo.IsValidate) return;

        if (!AccountInfo.IsInstantiate()) return;

        // Each reminder is scheduled only when its push option is on; bRegisterAlarm is set below
        // even if no option is on.
        if (ConfigManager.instance.GetWantedBool(ConfigType.CT_Push_Key))
        {
            SetMaxKey();
        }
        if (ConfigManager.instance.GetWantedBool(ConfigType.CT_Push_BattleStones))
        {
            SetMaxBattleStone();
        }
        if (ConfigManager.instance.GetWantedBool(ConfigType.CT_Push_Trainer))
        {
            SetArenaInstructor();
        }
        if (ConfigManager.instance.GetWantedBool(ConfigType.CT_Push_Research))
        {
            SetCompleteResearch();
        }

        bRegisterAlarm = true;
    }

    void UnRegisterAlarm()
    {
        // Cancels all four reminder IDs whether or not each was scheduled, since RegisterAlarm
        // does not record which options were on.
        CancelLocalPushAlarm((int)AppPush.eID.Key);

        CancelLocalPushAlarm((int)AppPush.eID.BattleStone);

        CancelLocalPushAlarm((int)AppPush.eID.Trainer);

        CancelLocalPushAlarm((int)AppPush.eID.Research);

        bRegisterAlarm = false;
    }

    public void SendLocalPushAlarm(int alarmID, string title, string message, int time)
    {
        // Every delay gets the 30-second margin, so a request of 0 seconds fires after 30 and a
        // 600-second timer after 630.
        time += iOverSecond;
        // Any exception from the Java bridge is caught and ignored, so a failed call leaves no
        // notification and reports no error.
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc == null)
                return;
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The delay goes to the activity as a string of seconds, after the ID, title and body.
            jo.Call("SendLocalPushAlarm", alarmID, title, message, time.ToString());
        }
        catch (Exception)
        {

        }


    }

    public void CancelLocalPushAlarm(int alarmID)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // Cancellation is keyed by the same integer alarmID used when sending; failures are
            // ignored as in SendLocalPushAlarm.
            jo.Call("CancleLocalPushAlarm", alarmID);
        }
        catch (Exception)
        {

        }
    }


    void SetCompleteResearch()
    {
        // Skips research that has already ended or ends more than 2 days away; otherwise 90
        // minutes left gives 5400 seconds, which is 5430 after the margin.
        if (Singleton<AccountInfo>.instance.dtSoonEndResearchTime < AccountInfo.ServerTime) return;

        if (Singleton<AccountInfo>.instance.dtSoonEndResearchTime > AccountInfo.ServerTime.AddDays(2)) return; // 최대 2일

        TimeSpan ts = Singleton<AccountInfo>.instance.dtSoonEndResearchTime.Subtract(AccountInfo.ServerTime);

        SendLocalPushAlarm((int)AppPush.eID.Research, Localization.Get(LocKeys.Game_Name), Localization.Get(LocKeys.PushMsg_Research), (int)ts.TotalSeconds);
    }

    void SetMaxKey()
    {
        if (Singleton<AccountInfo>.instance.account.GameKey >= Singleton<AccountInfo>.instance.account.GameKeyMax) return;

        int iLackKeyCnt = Singleton<AccountInfo>.instance.account.GameKeyMax - Singleton<AccountInfo>.instance.account.GameKey;
        // Each missing key takes KeyChargeTime minutes plus the Keycool_Down buff value added as
        // seconds; 3 missing keys with a 10-minute charge and a buff value of 0 give 3 * 600 =
        // 1800 seconds.
        int iKeyChargeSecond = Singleton<AccountInfo>.instance.KeyChargeTime * 60 + (int)Singleton<AccountInfo>.instance.AccountEnchant.GetValue(ResGlobalBuff.eClass.Keycool_Down);

        SendLocalPushAlarm((int)AppPush.eID.Key, Localization.Get(LocKeys.Game_Name), Localization.Get(LocKeys.PushMsg_Key), iLackKeyCnt * iKeyChargeSecond);
    }

    void SetMaxBattleStone()
    {
        if (Singleton<AccountInfo>.instance.account.BattleStone >= Singleton<AccountInfo>.instance.account.BattleStoneMax) return;

        // Same as the key timer but with no buff: 4 missing stones at a 5-minute charge give 4 *
        // 300 = 1200 seconds.
        int iLackChargeCnt = Singleton<AccountInfo>.instance.account.BattleStoneMax - Singleton<AccountInfo>.instance.account.BattleStone;
        int iChargeSecond = Singleton<AccountInfo>.instance.BattleStoneChargeTime * 60;

        SendLocalPushAlarm((int)AppPush.eID.BattleStone, Localization.Get(LocKeys.Game_Name), Localization.Get(LocKeys.PushMsg_BattleStone), iLackChargeCnt * iChargeSecond);
    }


    void SetArenaInstructor()
    {
        // Finds the earliest arena cool-down still in the future and schedules the trainer notice
        // for it; entries already past are ignored.
        if (Singleton<AccountInfo>.instance.Arena.DicBattleCoolTime.Count <= 0) return;

        System.DateTime dtMin = System.DateTime.MaxValue; // 최단의 냉각시간
        System.DateTime dtTemp;

        foreach (KeyValuePair<int, System.DateTime> item in Singleton<AccountInfo>.instance.Arena.DicBattleCoolTime)
        {
            dtTemp = item.Value;

            if (dtTemp <= AccountInfo.ServerTime) continue; // 이미 냉각시간이 지난 경우

            if (dtTemp < dtMin)
            {
                dtMin = dtTemp;
            }
        }

        // dtMin still at MaxValue means every entry had already expired, so nothing is sent.
        if (dtMin == System.DateTime.MaxValue) return; // Dic에 값은 있는데 이미 시간이 지난경우

        TimeSpan ts = dtMin.Subtract(AccountInfo.ServerTime);

        SendLocalPushAlarm((int)AppPush.eID.Trainer, Localization.Get(LocKeys.Game_Name), Localization.Get(LocKeys.PushMsg_Trainer), (int)ts.TotalSeconds);

    }

    public void DelayGameExit()
    {
        // realtimeSinceStartup keeps counting regardless of time scale, so Update exits about 20
        // seconds after this call.
        fStartGameExitTime = Time.realtimeSinceStartup;
        bDelayGameExit = true;
    }
}

public partial class AlarmManager : MonoBehaviour
{
    /// <summary>
    /// 제어가 불가한 Alarm등록에 Delay값입니다.
    /// 클라이언트에서 계산한 시간과 서버시간에 오차가 있을수 있어, 30초간의 여유를 둡니다.
    /// </summary>
    private readonly int iOverSecond = 30;

    /// <summary>
    /// 어플종료 딜레이시간 설정 값입니다.
    /// DelayGameExit 을 호출하면 지정된 시간 (fDelayGameExitTime)만큼 지연시킨 후에 게임을 종료합니다.
    /// </summary>
    private readonly float fDelayGameExitTime = 20.0f;

    /// <summary>
    /// 어플종료 시작시간입니다.
    /// </summary>
    private float fStartGameExitTime = -1.0f;


    #region EXE위조검사
    /// <summary>
    /// Holds the fingerprint built by CoCheck; it is empty before the first check finishes and
    /// while a check runs.
    /// </summary>
    private string AsmCheck = string.Empty;

    public string asmCheck { get { return AsmCheck; } }

    private System.DateTime dtASMCheckStartTime = System.DateTime.Now;

    /// <summary>
    /// sb builds one assembly's entry (module version ID plus, when hashed, its MD5 in hex); text
    /// joins the entries of all assemblies.
    /// </summary>
    private System.Text.StringBuilder sb = new System.Text.StringBuilder();

    private System.Text.StringBuilder text = new System.Text.StringBuilder();


    /// <summary>
    /// One MD5 instance reused for every assembly file hashed in CoCheck.
    /// </summary>
    private System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
    #endregion

    /// <summary>
    /// Start of the current idle period for the auto-quit in Update.
    /// </summary>
    private System.DateTime dtCheckStartTime = System.DateTime.Now;


    IEnumerator CoCheck()
    {


        // Cleared first so that callers reading asmCheck during a check see it empty rather than a
        // stale result.
        AsmCheck = string.Empty;

        // Assemblies are taken in the order the runtime returns them, and the fingerprint depends
        // on that order.
        Assembly[] arr = AppDomain.CurrentDomain.GetAssemblies();

        string url = string.Empty;

        // Entries 0 to 4 serve below as URL prefix, substring to replace, its replacement,
        // expected CodeBase prefix and expected module scope name.
        string[] jarstrs = Singleton<VersionChecker>.instance.replaceStrings;


        //Loading 오류 수정(5.1에서 StringBuilder.Append를 가끔 2번 호출되는 버그발견 -> 변수차원 초기화)
        sb.Length = 0;
        text.Length = 0;


        int i, k, len;
        len = arr.Length;

        for (i = 0; i < len; i++)
        {
            // An assembly made in memory has no CodeBase or file to hash.
            if (arr[i].IsDynamic) continue;
            sb.Length = 0;

            Module mod = arr[i].ManifestModule;
            sb.Append(mod.ModuleVersionId.ToString());
            // An assembly matching the known module version ID, CodeBase prefix and scope name
            // contributes only its ID; any other assembly also has its file downloaded and hashed.
            if (mod.ModuleVersionId == CalculateGameManager.lastest && arr[i].CodeBase.StartsWith(jarstrs[3]) && string.Equals(mod.ScopeName, jarstrs[4]))
            {

            }
            else
            {
                if (arr[i].CodeBase.Contains(jarstrs[1]))
                {
                    url = Utility.Game.AppendString(jarstrs[0], arr[i].CodeBase);
                    url = url.Replace(jarstrs[1], jarstrs[2]);
                }

                WWW www = new WWW(url);

                // Waits for the download to finish, so CoCheck spans several frames; bChecking
                // keeps CheckStart from starting a second run meanwhile.
                yield return www;
                byte[] hash = md5.ComputeHash(www.bytes);

                www.Dispose();
                for (k = 0; k < hash.Length; k++)
                {
                    // Each hash byte becomes two lowercase hex digits, giving 32 characters per
                    // MD5.
                    sb.Append(hash[k].ToString("x2"));
                }
            }

            text.Append(sb.ToString());
        }

        // Passes the joined entries to Utility.Game.GetSHA1, so a changed ID, file content or
        // assembly order changes the stored result.
        AsmCheck = Utility.Game.GetSHA1(text.ToString());

        Singleton<VersionChecker>.instance.PrintLog("fff : " + AsmCheck);

        // The guard is cleared only at the end, so CheckStart can run again once this pass
        // completes.
        bChecking = false;
        yield return null;

    }//end of CoCheck

    public void CheckStart()
    {
        if (bChecking) return;

        bChecking = true;
        StartCoroutine(CoCheck());
    }

    // 자동재시작 구현을 위해 추가된 코드
    private int LoadedLevel;
    private bool bChecking;
    /// <summary>
    /// True between BattleStart and BattleEnd; while set, idle time does not trigger the auto-quit.
    /// </summary>
    private bool bBattle;
    private void Update()
    {
        // 게임종료 모드면 딜레이를 체크하여 종료한다.
        if (bDelayGameExit)
        {
            // Exits once 20 seconds of real time have passed since DelayGameExit; until then the
            // early return skips the idle check.
            if (fStartGameExitTime + fDelayGameExitTime < Time.realtimeSinceStartup)
            {
                Utility.Game.GameExit(true);
            }

            return;
        }

        // With auto-quit off or scene index 0 loaded, the idle timer keeps resetting, so idle time
        // counts only while both allow it.
        if (!ConfigManager.instance.GetWantedBool(ConfigType.CT_AutoQuit))
        {
            dtCheckStartTime = System.DateTime.Now;

            return;
        }
        if (LoadedLevel == 0)
        {
            dtCheckStartTime = System.DateTime.Now;

            return;
        }

        // A touch restarts the idle period; with no touch and no battle, more than 30 idle minutes
        // quits. During a battle the timer is neither reset nor checked, and BattleEnd resets it.
        if (Input.touchCount > 0)
        {
            dtCheckStartTime = System.DateTime.Now;
        }
        else if (!bBattle)
        {
            if ((System.DateTime.Now - dtCheckStartTime).TotalMinutes > 30)
            {
                Utility.Game.GameExit(true);
            }
        }
    }

    void OnLevelWasLoaded(int level)
    {
        // Restarts the idle period and records the scene index that Update compares with 0.
        dtCheckStartTime = System.DateTime.Now;
        LoadedLevel = level;
    }

    public void BattleStart()
    {
        bBattle = true;
    }

    public void BattleEnd()
    {
        dtCheckStartTime = System.DateTime.Now;
        bBattle = false;
        // Vibrates after a battle when that option is on, except while auto restart is active.
        if (ConfigManager.instance.GetWantedBool(ConfigType.CT_VibrationAfterBattle))
        {
			if (Singleton<AutoRestartManager>.instance.IsAutoOn ())
				return;
			
            Handheld.Vibrate();
        }
    }
}
