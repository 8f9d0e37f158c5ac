/*
 * Shows one enemy guild's defence map during a guild war, and turns a tap on one of its guards
 * into either a defence-party view or an attack. OpenUI stores the war screen, the enemy guild and
 * the team, hides every guard slot, works out whether the player may act for the chosen team, and
 * sends a visit request. Its reply handler fills the header and the guard slots from
 * ListEnemyMembers, then opens the war board. A tap on a guard goes through star and attack-count
 * checks, sometimes a warning popup, and then RequstAttackUser, whose reply stores the battle
 * details and opens the party screen. SelectedMember carries the tapped guard across these
 * asynchronous steps, and the lobby top bar stays hidden while the map is active until CloseUI
 * shows it again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIGuildWarMap : MonoBehaviour
{
    /// <summary>
    /// Prefab name that GetPrefab_UIGuildWarMap loads from the guild war asset bundle.
    /// </summary>
    private static readonly string prefab_UIGuildWarMap = "UIGuildWarMap";

    private UIGuildWar GuildWar;
    private GuildCrestInfo EnemyGuildInfo;
    /// <summary>
    /// Enemy guild's members, read in order by UpdateEnemies and passed to the war board. Nothing
    /// in this class adds to the list, and CloseUI clears it.
    /// </summary>
    [HideInInspector]
    public List<GuildWarMemberInfo> ListEnemyMembers = new List<GuildWarMemberInfo>();

    /// <summary>
    /// Five normal-guard slots and, below, two elite slots. Null entries are skipped everywhere, so
    /// a slot left unassigned in the inspector causes no error.
    /// </summary>
    [SerializeField]
    private UIGW_GuildGuard[] EnemyItems_Normal = new UIGW_GuildGuard[5];
    [SerializeField]
    private UIGW_GuildGuard[] EnemyItems_Elite = new UIGW_GuildGuard[2];
    
    [SerializeField]
    private UIGuildMark EnemyGuildMark;
    [SerializeField]
    private UILabel LbEnemyName;
    [SerializeField]
    private UILabel LbMyName;
    [SerializeField]
    private UILabel LbHasStar;
    [SerializeField]
    private UILabel LbStealStar;
    [SerializeField]
    private UILabel LbLoseStar;
    [SerializeField]
    private UILabel LbMyAttackCount;

    /// <summary>
    /// Shown in the header as the plus string followed by StealStar and the bar string followed by
    /// LoseStar. This class never sets these values.
    /// </summary>
    [HideInInspector]
    public int StealStar = 0;
    [HideInInspector]
    public int LoseStar = 0;
    [HideInInspector]
    public int EnemyHasStar = 0;

    /// <summary>
    /// True when the viewed team is the player's own war team or the player's role is Collector.
    /// When false, guard taps are ignored and the attack count is greyed.
    /// </summary>
    private bool isMyTeam;
    /// <summary>
    /// Zero-based team index, used for the dot sprite and for ListGuilds. It is sent to the server
    /// plus one.
    /// </summary>
    private int selectedTeamIndex;

    /// <summary>
    /// Shown only while the war is in progress and the player may not act for this team.
    /// </summary>
    public GameObject GoNotMyTeamNoti;

    public UISprite SpMyDot;
    public UISprite SpEnemyDot;

    private List<GuildWarRequestMember> ListMembers = new List<GuildWarRequestMember>();
    /// <summary>
    /// Guard chosen for an attack, kept across the warning popup and the two network replies. It is
    /// reset to null when the attack is cancelled, when the guard has no stars, or once the battle
    /// has been set up.
    /// </summary>
    private GuildWarMemberInfo SelectedMember;

    /// <summary>
    /// Hides the lobby top bar every time the map becomes active. CloseUI shows it again.
    /// </summary>
    private void OnEnable()
    {
        if (MainLobbyController.mc != null && MainLobbyController.mc.TopInfo != null)
        {
            MainLobbyController.mc.TopInfo.cachedGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The fields are assigned first because DisableEnemies, the team check and the later reply
    /// handler all read them. The slots are hidden before the request so that guards from an
    /// earlier visit do not stay on screen while the reply is pending.
    /// </summary>
    public void OpenUI(UIGuildWar WarMain, GuildCrestInfo InEnemyGuildInfo, int teamIndex)
    {
        GuildWar = WarMain;
        EnemyGuildInfo = InEnemyGuildInfo;
        selectedTeamIndex = teamIndex;
        gameObject.SetActive(true);

        DisableEnemies();
        // Example: a player on team 1 who opens team 2 gets false, unless the player's role is
        // Collector.
        isMyTeam =  (teamIndex == Singleton<AccountInfo>.instance.account.GuildWarTeamIndex ||
                    Singleton<AccountInfo>.instance.account.GuildWarRoll == eGuildWarRoll.Collector);
        GoNotMyTeamNoti.SetActive(!isMyTeam && GuildWar.GuildWarState == UIGuildWar.EGuildWarState.WAR_ING);

        SpMyDot.spriteName = UIGuildWar_StarShare.DotKeys[teamIndex];
        SpEnemyDot.spriteName = UIGuildWar_StarShare.DotKeys[EnemyGuildInfo.team_index];
        
        // The reply is handled by NetLoadWarMap.
        var net = (NetWork_GuildWar_VisitGuild)Singleton<NetWorkObject>.instance.
            GetPacket(PacketCode.COMM_PROTOCOL_GUIDLWAR_VISIT_GUILD, new NetworkDelegate(NetLoadWarMap));

        // Both team indices are sent one higher than the zero-based values used locally. This map
        // component is passed along with the request.
        net.Send(Singleton<AccountInfo>.instance.guild.uid, teamIndex+1, EnemyGuildInfo.uid, EnemyGuildInfo.team_index + 1, this);
    }

    /// <summary>
    /// On an error the map stays open with every guard slot hidden. Otherwise the header and the
    /// slots are filled from this component's fields. The war board then opens with the enemy's
    /// star count, the selected team's guild entry and the enemy member list.
    /// </summary>
    private void NetLoadWarMap(ErrorCode Code)
    {
        if (Code != ErrorCode.NONE)
            return;

        UpdateTopInfo();
        UpdateEnemies();

        GuildWar.WarBoard.OpenUI_OtherGuild(EnemyGuildInfo.has_star, GuildWar.ListGuilds[selectedTeamIndex], ListEnemyMembers);
    }

    private void NetLoadMembers(ErrorCode Code)
    {
        if (Code != ErrorCode.NONE)
            return;

    }

    /// <summary>
    /// Hides every assigned guard slot, so that only slots that later receive data become visible.
    /// </summary>
    private void DisableEnemies()
    {
        for (int i = 0; i < EnemyItems_Normal.Length; i++)
        {
            if (EnemyItems_Normal[i] == null)
                continue;
            EnemyItems_Normal[i].cachedGameObject.SetActive(false);
        }

        for (int i = 0; i < EnemyItems_Elite.Length; i++)
        {
            if (EnemyItems_Elite[i] == null)
                continue;
            EnemyItems_Elite[i].cachedGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the slots by role, walking ListEnemyMembers in order. The index resumes after the last
    /// match, so no member fills two slots, and a slot with no further match is hidden. Example:
    /// with roles Normal, EliteGuard, Normal, elite slot 0 gets the second member and elite slot 1
    /// is hidden. Normal slots 0 and 1 take the first and third members, and slots 2 to 4 are
    /// hidden. Members beyond the slot count are not shown.
    /// </summary>
    private void UpdateEnemies()
    {
        int index = 0;
        for (int i = 0; i < EnemyItems_Elite.Length; i++)
        {
            if (EnemyItems_Elite[i] == null)
                continue;

            GuildWarMemberInfo Member = null;
            for (int j = index; j < ListEnemyMembers.Count; j++)
            {
                if (ListEnemyMembers[j].roll == eGuildWarRoll.EliteGuard)
                {
                    Member = ListEnemyMembers[j];
                    index = j + 1;
                    break;
                }
            }

            if (Member == null)
            {
                EnemyItems_Elite[i].cachedGameObject.SetActive(false);
            }
            else
            {
                EnemyItems_Elite[i].cachedGameObject.SetActive(true);
                // Each slot sends taps to the handler for its role and receives the enemy guild's
                // attack flag.
                EnemyItems_Elite[i].SetData(Member, OnSelectGuard_Elite, EnemyGuildInfo.isCanAttack);
            }
        }

        index = 0;
        for (int i = 0; i < EnemyItems_Normal.Length; i++)
        {
            if (EnemyItems_Normal[i] == null)
                continue;

            GuildWarMemberInfo Member = null;
            for (int j = index; j < ListEnemyMembers.Count; j++)
            {
                if (ListEnemyMembers[j].roll == eGuildWarRoll.Normal)
                {
                    Member = ListEnemyMembers[j];
                    index = j + 1;
                    break;
                }
            }

            if (Member == null)
            {
                EnemyItems_Normal[i].cachedGameObject.SetActive(false);
            }
            else
            {
                EnemyItems_Normal[i].cachedGameObject.SetActive(true);
                EnemyItems_Normal[i].SetData(Member, OnSelectGuard, EnemyGuildInfo.isCanAttack);
            }
        }
    }
    
    /// <summary>
    /// The steal and lose labels appear only when the viewed guild is not the player's own, and
    /// LbLoseStar copies LbStealStar's state.
    /// </summary>
    private void UpdateTopInfo()
    {
        LbStealStar.gameObject.SetActive(EnemyGuildInfo.uid != Singleton<AccountInfo>.instance.guild.uid);
        LbLoseStar.gameObject.SetActive(LbStealStar.gameObject.activeSelf);

        // sharedSB is a shared builder, so it is emptied before each use and after each ToString,
        // which leaves it empty for other callers.
        Utility.Game.sharedSB.Length = 0;
        if (LbStealStar.gameObject.activeSelf)
        {
            Utility.Game.sharedSB.Append(Utility.Game.stringPlus);
            Utility.Game.sharedSB.Append(StealStar);
            LbStealStar.text = Utility.Game.sharedSB.ToString();
            Utility.Game.sharedSB.Length = 0;

            Utility.Game.sharedSB.Append(Utility.Game.stringBar);
            Utility.Game.sharedSB.Append(LoseStar);
            LbLoseStar.text = Utility.Game.sharedSB.ToString();
            Utility.Game.sharedSB.Length = 0;
        }

        EnemyGuildMark.SetData(EnemyGuildInfo.mark_index, EnemyGuildInfo.bg_index, EnemyGuildInfo.line_index, EnemyGuildInfo.color_index,
            EnemyGuildInfo.continent , EnemyGuildInfo.country_index);
        LbEnemyName.text = EnemyGuildInfo.name;

        LbMyName.text = Singleton<AccountInfo>.instance.guild.name;
        LbMyName.gameObject.SetActive(true);
        SpMyDot.gameObject.SetActive(true);
        // When the viewed guild is the player's own, the player's name and dot are hidden.
        if (Singleton<AccountInfo>.instance.guild.uid == EnemyGuildInfo.uid)
        {
            LbMyName.gameObject.SetActive(false);
            SpMyDot.gameObject.SetActive(false);
        }

        LbHasStar.text = EnemyGuildInfo.has_star.ToString();

        // The colour tag sets the colour of the count: grey when the player may not act for this
        // team, red when no attacks remain, and green otherwise. The count is then formatted
        // against Max_Atk_Count.
        Utility.Game.sharedSB.Append( Localization.Get("AttackCount"));
        if (isMyTeam == false)
            Utility.Game.sharedSB.Append("[CCCCCC]");
        else if (Singleton<AccountInfo>.instance.account.GuildWarRemainCount == 0)
            Utility.Game.sharedSB.Append("[FF0000]");
        else
            Utility.Game.sharedSB.Append("[00FF00]");
        Utility.Game.sharedSB.Append(Utility.Game.GetCountFormat(Singleton<AccountInfo>.instance.account.GuildWarRemainCount,
            UIGuildWar.Max_Atk_Count, false));
        LbMyAttackCount.text = Utility.Game.sharedSB.ToString();
        Utility.Game.sharedSB.Length = 0;
    }

    /// <summary>
    /// Plays the close sound and fades the screen. The screen changer then calls ActiveReturnUI,
    /// which ignores its result, closes this map and reopens the main war UI.
    /// </summary>
    public void ReturnMenu()
    {
        Singleton<SoundManager>.instance.Active(null, SoundKeys.sound_lobby_touch_close, eSoundType.SoundsUI);
        ScreenChanger.GetScreenChanger().FadeOutIn(ActiveReturnUI, null, 0.2f, 0.05f);
    }
    private void ActiveReturnUI(bool bResult)
    {
        CloseUI();
        GuildWar.OpenUI();
    }

    /// <summary>
    /// Clears the enemy list, restores the lobby top bar that OnEnable hid, and deactivates the
    /// map.
    /// </summary>
    public void CloseUI()
    {
        ListEnemyMembers.Clear();

        if (MainLobbyController.mc != null && MainLobbyController.mc.TopInfo != null)
        {
            MainLobbyController.mc.TopInfo.cachedGameObject.SetActive(true);
        }
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Handles a tap on an elite guard. On the player's own guild it only requests guard details
    /// for the defence popup. On another guild the tap is ignored unless the player may act for
    /// this team. A guard with no stars then gets an error popup. If attacks remain, a player who
    /// is not a Collector may first see a star warning, and a confirmed warning, a Collector or the
    /// absence of a warning all lead to RequstAttackUser. With no attacks left, a popup shows
    /// Max_Atk_Count and no request is sent.
    /// </summary>
    public void OnSelectGuard_Elite(GuildWarMemberInfo Member)
    {

        if (EnemyGuildInfo.uid==Singleton<AccountInfo>.instance.guild.uid)
        {
            // The selected member travels on the packet so that NetGuardInfo can copy its fields
            // into the reply.
            var guard = (NetWork_GuildWar_Guard_Info)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_GUARD_INFO, new NetworkDelegate(NetGuardInfo));
            guard.SelectMember = Member;
            guard.Send(Member.uid);
            return;
        }

        if (isMyTeam == false)
            return;

        SelectedMember = Member;

        if (Member.has_star <= 0)
        {
            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_GUILDWAR_NOT_STAR));

            SelectedMember = null;
            return;
        }

        if(Singleton<AccountInfo>.instance.account.GuildWarRemainCount > 0)
        {
            if (Singleton<AccountInfo>.instance.account.GuildWarRoll != eGuildWarRoll.Collector)
            {
                // The elite threshold is 4. Example: lose_starByMe 1 and has_star 2 fill the
                // message with 1 and Min(3, 2) = 2. The popup's button result decides whether the
                // attack request is sent.
                if (Member.lose_starByMe > 0 && Member.lose_starByMe < 4)
                {
                    Utility.Game.sharedSB.Length = 0;
                    Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.GW_WarningStar2), Member.lose_starByMe, Mathf.Min(4 - Member.lose_starByMe, Member.has_star));

                    Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, (btn) =>
                    {
                        RequstAttackUser(btn);
                    }, null, Utility.Game.sharedSB.ToString());
                    Utility.Game.sharedSB.Length = 0;
                    return;
                }

                // A guard the player has not yet taken stars from, but holding fewer than 4 stars,
                // gets the other warning, with has_star as its value.
                if (Member.lose_starByMe <= 0 && Member.has_star < 4)
                {
                    Utility.Game.sharedSB.Length = 0;

                    Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.GW_WarningStar), Member.has_star);

                    Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, (btn) =>
                    {
                        RequstAttackUser(btn);
                    }, null, Utility.Game.sharedSB.ToString());
                    Utility.Game.sharedSB.Length = 0;
                    return;
                }
            }
        }
        else
        {
            Utility.Game.sharedSB.Length = 0;
            Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.GW_LowAttackCount2), UIGuildWar.Max_Atk_Count);

            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Utility.Game.sharedSB.ToString());
            Utility.Game.sharedSB.Length = 0;
            return;
        }

        RequstAttackUser(true);
    }

    /// <summary>
    /// Same flow as OnSelectGuard_Elite, but for normal guards and with a threshold of 3 instead of
    /// 4 in both warnings.
    /// </summary>
    public void OnSelectGuard(GuildWarMemberInfo Member)
    {

        if (EnemyGuildInfo.uid == Singleton<AccountInfo>.instance.guild.uid)
        {
            var guard = (NetWork_GuildWar_Guard_Info)Singleton<NetWorkObject>.instance.GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_GUARD_INFO, new NetworkDelegate(NetGuardInfo));
            guard.SelectMember = Member;
            guard.Send(Member.uid);
            return;
        }

        if (isMyTeam == false)
            return;

        SelectedMember = Member;

        if (Member.has_star <= 0)
        {
            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, NetWork_Base.GetNetErrorMessage(ErrorCode.ERROR_GUILDWAR_NOT_STAR));

            SelectedMember = null;
            return;
        }

        if (Singleton<AccountInfo>.instance.account.GuildWarRemainCount > 0)
        {
            if (Singleton<AccountInfo>.instance.account.GuildWarRoll != eGuildWarRoll.Collector)
            {
                if (Member.lose_starByMe > 0 && Member.lose_starByMe < 3)
                {
                    Utility.Game.sharedSB.Length = 0;

                    // Example: lose_starByMe 2 and has_star 5 give 2 and Min(1, 5) = 1.
                    Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.GW_WarningStar2), Member.lose_starByMe, Mathf.Min(3 - Member.lose_starByMe, Member.has_star));

                    Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, (btn) =>
                    {
                        RequstAttackUser(btn);
                    }, null, Utility.Game.sharedSB.ToString());
                    Utility.Game.sharedSB.Length = 0;
                    return;
                }

                if (Member.lose_starByMe <= 0 && Member.has_star < 3)
                {
                    Utility.Game.sharedSB.Length = 0;

                    Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.GW_WarningStar), Member.has_star);

                    Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Both, (btn) =>
                    {
                        RequstAttackUser(btn);
                    }, null, Utility.Game.sharedSB.ToString());
                    Utility.Game.sharedSB.Length = 0;
                    return;
                }
            }
        }
        else
        {
            Utility.Game.sharedSB.Length = 0;
            Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.GW_LowAttackCount2), UIGuildWar.Max_Atk_Count);

            Singleton_AssetUI<PopupMessagebox>.instance.OpenPopup(MessageBoxType.MBT_Confirm, null, null, Utility.Game.sharedSB.ToString());
            Utility.Game.sharedSB.Length = 0;
            return;
        }

        RequstAttackUser(true);
    }

    /// <summary>
    /// Receives the popup's button result, or true when no warning was needed. False clears the
    /// selection and sends nothing. The reply goes to NetAttackUser.
    /// </summary>
    private void RequstAttackUser(bool bResult)
    {
        if (bResult == false)
        {
            SelectedMember = null;
            return;
        }
        
        var net = (NetWork_GuildWar_LoadAttackParty)Singleton<NetWorkObject>.instance.
            GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_LOADATTACK_PARTY, new NetworkDelegate(NetAttackUser));

        net.Send(SelectedMember.uid, false);
    }

    /// <summary>
    /// 공격을 결정했다.
    /// </summary>
    private void NetAttackUser(ErrorCode Code)
    {
        if (Code != ErrorCode.NONE)
            return;

        // The battle-end packet is filled in advance with the guard's lose_starByMe count and
        // elite flag. EnemyParty gets the guard's name and the enemy guild's name and crest
        // indices. All of these values come from SelectedMember and EnemyGuildInfo, so they must
        // be copied before the selection is cleared.
        var res = (NetWork_GuildWarEnd)Singleton<NetWorkObject>.instance.
            GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_END);
        res.iLoseStarByMeCount = SelectedMember.lose_starByMe;
        res.is_elite = SelectedMember.roll == eGuildWarRoll.EliteGuard;

        Singleton<AccountInfo>.instance.EnemyParty.strUserName = SelectedMember.name;
        Singleton<AccountInfo>.instance.EnemyParty.GuildName = EnemyGuildInfo.name;
        Singleton<AccountInfo>.instance.EnemyParty.GuildMarkIndex = EnemyGuildInfo.mark_index;
        Singleton<AccountInfo>.instance.EnemyParty.GuildBgIndex = EnemyGuildInfo.bg_index;
        Singleton<AccountInfo>.instance.EnemyParty.GuildLineIndex = EnemyGuildInfo.line_index;
        Singleton<AccountInfo>.instance.EnemyParty.GuildColorIndex = EnemyGuildInfo.color_index;
        // Opens party setup for a guild-war battle using the war's resMap.
        MainLobbyController.mc.OpenBattlePartyMng(GuildWar.resMap, eBattleMode.GUILDWAR, eUI.UI_GUILDWAR_PARTY);

        SelectedMember = null;
    }

    public void OnClick_MissionOrder()
    {
        Popup_GuildBoard.instance.OpenPopup();
    }

    #region Create
    /// <summary>
    /// Instantiates the prefab under parent and resets its local position, rotation and scale, so
    /// it sits at the parent's origin with no rotation and unit scale.
    /// </summary>
    public static UIGuildWarMap CreateComponent(Transform parent)
    {
        GameObject go = (GameObject)GameObject.Instantiate(GetPrefab_UIGuildWarMap());
        Transform trans = go.transform;
        trans.parent = parent;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;

        return go.GetComponent<UIGuildWarMap>();
    }

    static UnityEngine.Object GetPrefab_UIGuildWarMap()
    {
        return ResourceManager.LoadData<UnityEngine.Object>(AssetBundleNames.UIGuildWar, prefab_UIGuildWarMap,
            ResourceManager.StringKeys.ext, false);
    }
    #endregion

    /// <summary>
    /// Builds the defence-popup entry from the tapped guard. The reply's Member takes identity and
    /// power from the map's entry, stores the star counts, attack and defence counts and role in
    /// its last_ fields, and also uses the role as this week's role.
    /// </summary>
    private void NetGuardInfo(ErrorCode Code)
    {
        if (Code != ErrorCode.NONE)
            return;

        var Packet = (NetWork_GuildWar_Guard_Info)Singleton<NetWorkObject>.instance
            .GetPacket(PacketCode.COMM_PROTOCOL_GUILDWAR_GUARD_INFO);
        Packet.Member.hero_index = Packet.SelectMember.hero_index;
        Packet.Member.uid = Packet.SelectMember.uid;
        Packet.Member.name = Packet.SelectMember.name;
        Packet.Member.power = Packet.SelectMember.power;
        Packet.Member.last_get_star = Packet.SelectMember.get_star;
        Packet.Member.last_own_star = Packet.SelectMember.has_star;
        Packet.Member.last_atk_count = Packet.SelectMember.remain_atk_count;
        Packet.Member.last_def_count = Packet.SelectMember.defence_count;
        Packet.Member.last_week_roll = Packet.SelectMember.roll;
        Packet.Member.this_week_roll = Packet.SelectMember.roll;

        Popup_DefenceParty.instance.OpenPopup( Packet.Member);
    }
}
