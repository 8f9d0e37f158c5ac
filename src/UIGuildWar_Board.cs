/*
 * Shows a guild war board with four tabs: rival guilds, own guild members, attack log and defence
 * log. OpenUI or OpenUI_OtherGuild stores the lists, forces the total tab, sets the star label and
 * shows the panel. Tab selections reach OnSelectTab, which swaps the visible container and refills
 * it from the stored lists. The member and log tabs reuse small fixed pools of rows through
 * UIWrapContent, whose callbacks map scroll positions back to list indices. A side panel folds and
 * unfolds by springing MovingTarget between two x positions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ClientNet;

public class UIGuildWar_Board : MonoBehaviour
{
    private static readonly string prefab_UIGuildWar_Board = "UIGuildWar_Board";

    /// <summary>
    /// Number of rival slots in the total tab; ResetTotalInfos fills GuildItems by index, skipping
    /// the player's own guild.
    /// </summary>
    private const int GuildItemNum = 4;
    /// <summary>
    /// Size of the pooled member rows that MemberWrap recycles while scrolling.
    /// </summary>
    private const int Wrap_MembersNum = 6;
    /// <summary>
    /// Size of the pooled log rows, shared by the attack and defence tabs.
    /// </summary>
    private const int Wrap_AttackLogNum = 4;

    private List<GuildCrestInfo> ListGuilds;
    private List<GuildWarMemberInfo> ListMembers;
    private List<GuildWarLogInfo> ListAttackLog;
    private List<GuildWarLogInfo> ListDefenceLog;

    /// <summary>
    /// Reused buffer: GetPersonalLogs returns this same instance each call, so a list kept by a
    /// caller changes on the next call.
    /// </summary>
    private List<GuildWarLogInfo> ListPersonalInfo = new List<GuildWarLogInfo>();  // 개인 히스토리

    [SerializeField] private GameObject MovingTarget;
    [SerializeField] private UISprite SpArrow;
    [SerializeField] private UIGW_GuildItem[] GuildItems = new UIGW_GuildItem[GuildItemNum]; // 총정보 탭
    [SerializeField] private SimpleTabs Tabs;  // 전체 정보 : 공격 표시 : 방어 표시
    [SerializeField] private UILabel LbGuildStar;  // 내 길드 점령수
    [SerializeField] private UIScrollView BoardScroll;
    [SerializeField] private UIGrid GuildGrid;
    [SerializeField] private UIWrapContent MemberWrap;  // 길드원 탭
    [SerializeField] private UIWrapContent WarLogWrap;  // 공격/방어 탭
    [SerializeField] private UIGW_MemberItem[] MemberItems = new UIGW_MemberItem[Wrap_MembersNum];
    [SerializeField] private UIGW_LogItem[] WarLogItems = new UIGW_LogItem[Wrap_AttackLogNum]; // 출정/방어 탭 아이템

    /// <summary>
    /// True means MovingTarget sits at x 0 with the arrow flipped; ResetFold and DoFold keep the
    /// field, position and arrow in step.
    /// </summary>
    private bool isFold = true;

    /// <summary>
    /// Only the member callback is wired here, because the attack and defence tabs share WarLogWrap
    /// and each tab sets its own callback when selected.
    /// </summary>
    private void Awake()
    {
        Tabs.Init(isForceClick: false);
        Tabs.SelectedCallback = OnSelectTab;
        MemberWrap.onInitializeItem = OnInitializeMembers;
    }

    /// <summary>
    /// Values are the tab indices used by Tabs; OnSelectTab casts the raw index to this type.
    /// </summary>
    enum eTabState : int
    {
        Total = 0,
        Memebers = 1,
        Attack = 2,
        Defence = 3,
    }

    // 개인 히스토리 찾아서 넘겨주기.
    public List<GuildWarLogInfo> GetPersonalLogs(string member_name)
    {
        // Attack entries are added first, then defence, each in list order, compared by exact
        // ordinal name match. Both log lists are set only by OpenUI.
        if (ListPersonalInfo.Count > 0)
            ListPersonalInfo.Clear();

        // 공격
        for (int i = 0; i < ListAttackLog.Count; i++)
        {
            if (string.Equals(ListAttackLog[i].user, member_name))
            {
                ListPersonalInfo.Add(ListAttackLog[i]);
            }
        }

        // 방어
        for (int i = 0; i < ListDefenceLog.Count; i++)
        {
            if (string.Equals(ListDefenceLog[i].user, member_name))
            {
                ListPersonalInfo.Add(ListDefenceLog[i]);
            }
        }

        return ListPersonalInfo;
    }


    public void OpenUI(List<GuildCrestInfo> InListGuilds, List<GuildWarMemberInfo> InListMembers
        , List<GuildWarLogInfo> InListAttackLog, List<GuildWarLogInfo> InListDefenceLog)
    {
        ListGuilds = InListGuilds;
        ListMembers = InListMembers;
        ListAttackLog = InListAttackLog;
        ListDefenceLog = InListDefenceLog;

        // Forcing the total tab fills the rival list before the attack and defence tabs are
        // switched on again.
        Tabs.ForceClickTab((int)eTabState.Total);
        Tabs.SetActiveTab((int)eTabState.Attack, true);
        Tabs.SetActiveTab((int)eTabState.Defence, true);

        ResetFold();

        // Finds the player's guild by uid; when none matches, i ends at ListGuilds.Count and the
        // label falls back to "0" (e.g. 3 guilds, no match: i = 3).
        int i = 0;
        for (; i < ListGuilds.Count; i++)
        {
            if (ListGuilds[i].uid == Singleton<AccountInfo>.instance.guild.uid)
            {
                LbGuildStar.text = ListGuilds[i].has_star.ToString();
                break;
            }
        }

        if (i >= ListGuilds.Count)
            LbGuildStar.text = "0";

        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Viewing another guild: the star count comes from the caller, the log tabs are disabled and
    /// the stored log lists are left unchanged.
    /// </summary>
    public void OpenUI_OtherGuild(int GuildStar, List<GuildCrestInfo> InListGuilds, List<GuildWarMemberInfo> InListMembers)
    {
        ListGuilds = InListGuilds;
        ListMembers = InListMembers;

        Tabs.ForceClickTab((int)eTabState.Total);
        Tabs.SetActiveTab((int)eTabState.Attack, false);
        Tabs.SetActiveTab((int)eTabState.Defence, false);

        ResetFold();

        LbGuildStar.text = GuildStar.ToString();

        this.gameObject.SetActive(true);
    }

    public void CloseUI()
    {
        // Only the guild and member references are dropped; the log lists stay until the next
        // OpenUI.
        ListGuilds = null;
        ListMembers = null;

        ResetFold();

        this.gameObject.SetActive(false);
    }

    public void OnSelectTab(int index)
    {
        eTabState eState = (eTabState)index;

        // Indices outside 0 to 3 match no case and change nothing.
        switch(eState)
        {
            case eTabState.Total: OnClick_TotalInfo(); break;  // 전체 현황 
            case eTabState.Memebers: OnClick_MemebersInfo(); break;  // 길드원
            case eTabState.Attack: OnClick_AttackInfo(); break;
            case eTabState.Defence: OnClick_DefenceInfo(); break;
        }
    }


    private void OnClick_TotalInfo()
    {
        // Both wrap containers are hidden and disabled so only the guild grid shows.
        WarLogWrap.cachedGameObject.SetActive(false);
        WarLogWrap.enabled = false;

        MemberWrap.cachedGameObject.SetActive(false);
        MemberWrap.enabled = false;

        this.GuildGrid.gameObject.SetActive(true);

        ResetTotalInfos();
    }

    private void ResetTotalInfos()
    {
        // Number of rival slots to fill: the guild count, minus one if the player's guild is in
        // the list. Example: 4 guilds including the player's gives 3, so slot 3 gets null data and
        // slots 0 to 2 get the rivals in list order.
        int count = this.ListGuilds.Count;
        for (int i = 0; i < this.ListGuilds.Count; i++)
        {
            if (this.ListGuilds[i].uid == Singleton<AccountInfo>.instance.guild.uid)
            {
                count--;
                break;
            }
        }

        for (int i = count; i < this.GuildItems.Length; i++)
        {
            this.GuildItems[i].SetData(null);
        }

        int index = 0;
        for (int i = 0; i < this.ListGuilds.Count; i++)
        {
            if (this.ListGuilds[i].uid == Singleton<AccountInfo>.instance.guild.uid)
                continue;

            this.GuildItems[index].gameObject.SetActive(true);
            this.GuildItems[index++].SetData(this.ListGuilds[i]);
        }

        // The grid is laid out first, then the scroll view is reset with spring and momentum
        // cleared so it opens at its start.
        this.GuildGrid.Reposition();
        this.BoardScroll.ResetPosition();
        this.BoardScroll.DisableSpring();
        this.BoardScroll.ClearMomentum();
    }

    private void OnClick_MemebersInfo()
    {
        WarLogWrap.cachedGameObject.SetActive(false);
        WarLogWrap.enabled = false;

        this.GuildGrid.gameObject.SetActive(false);

        MemberWrap.cachedGameObject.SetActive(true);
        MemberWrap.enabled = true;

        ResetMemeberInfos();
    }

    private void ResetMemeberInfos()
    {
        // Scrolling gives realIndex 0, -1, -2 and so on, which the callbacks fold back with
        // Mathf.Abs; 10 members give minIndex -9, allowing rows 0 to 9.
        MemberWrap.minIndex = -1 * (ListMembers.Count - 1);

        for (int i = 0; i < MemberItems.Length; ++i)
        {
            // Pool rows beyond the member count are hidden, e.g. 3 members leave rows 3 to 5 off.
            MemberItems[i].cachedGameObject.SetActive(i < ListMembers.Count);
        }

        MemberWrap.ResetChildPositions();
        BoardScroll.ResetPosition();
        BoardScroll.DisableSpring();
    }

    void OnInitializeMembers(GameObject go, int wrapIndex, int realIndex)
    {
        // wrapIndex picks the pooled row and the absolute realIndex picks the list entry; rows
        // past the end of the list are hidden rather than filled.
        realIndex = Mathf.Abs(realIndex);

        if (ListMembers.Count > realIndex)
        {
            if (!MemberItems[wrapIndex].cachedGameObject.activeSelf)
            {
                MemberItems[wrapIndex].cachedGameObject.SetActive(true);
            }

            MemberItems[wrapIndex].SetData(ListMembers[realIndex], this);
        }
        else if (MemberItems[wrapIndex].cachedGameObject.activeSelf)
        {
            MemberItems[wrapIndex].cachedGameObject.SetActive(false);
        }
    }

    private void OnClick_AttackInfo()
    {
        // Set before the wrap is enabled so rows are filled from the attack list, not from
        // whichever log tab was shown last.
        WarLogWrap.onInitializeItem = OnInitializeAttackLog;

        this.GuildGrid.gameObject.SetActive(false);

        MemberWrap.cachedGameObject.SetActive(false);
        MemberWrap.enabled = false;

        WarLogWrap.cachedGameObject.SetActive(true);
        WarLogWrap.enabled = true;

        ResetLogInfos(ListAttackLog.Count);
    }

    void ResetLogInfos(int LogCount)
    {
        // Same index scheme as the member tab, driven by the count of the list the current
        // callback reads.
        WarLogWrap.minIndex = -1 * (LogCount - 1);

        for (int i = 0; i < WarLogItems.Length; ++i)
        {
            WarLogItems[i].cachedGameObject.SetActive(i < LogCount);
        }

        WarLogWrap.ResetChildPositions();
        BoardScroll.ResetPosition();
        BoardScroll.DisableSpring();
    }

    void OnInitializeAttackLog(GameObject go, int wrapIndex, int realIndex)
    {
        realIndex = Mathf.Abs(realIndex);

        if (ListAttackLog.Count > realIndex)
        {
            if (!WarLogItems[wrapIndex].cachedGameObject.activeSelf)
            {
                WarLogItems[wrapIndex].cachedGameObject.SetActive(true);
            }

            // false marks an attack entry; the defence callback passes true.
            WarLogItems[wrapIndex].SetData(ListAttackLog[realIndex], false);
        }
        else if (WarLogItems[wrapIndex].cachedGameObject.activeSelf)
        {
            WarLogItems[wrapIndex].cachedGameObject.SetActive(false);
        }
    }

    private void OnClick_DefenceInfo()
    {
        // Switches the shared log wrap to read from the defence list.
        WarLogWrap.onInitializeItem = OnInitializeDefenceLog;

        this.GuildGrid.gameObject.SetActive(false);

        MemberWrap.cachedGameObject.SetActive(false);
        MemberWrap.enabled = false;

        WarLogWrap.cachedGameObject.SetActive(true);
        WarLogWrap.enabled = true;

        ResetLogInfos(ListDefenceLog.Count);
    }

    void OnInitializeDefenceLog(GameObject go, int wrapIndex, int realIndex)
    {
        realIndex = Mathf.Abs(realIndex);

        if (ListDefenceLog.Count > realIndex)
        {
            if (!WarLogItems[wrapIndex].cachedGameObject.activeSelf)
            {
                WarLogItems[wrapIndex].cachedGameObject.SetActive(true);
            }

            WarLogItems[wrapIndex].SetData(ListDefenceLog[realIndex], true);
        }
        else if (WarLogItems[wrapIndex].cachedGameObject.activeSelf)
        {
            WarLogItems[wrapIndex].cachedGameObject.SetActive(false);
        }
    }

    private void ResetFold()
    {
        isFold = true;
        // Snaps straight to the folded position with no animation, unlike DoFold.
        MovingTarget.transform.localPosition = new Vector3(0f, -28f, 0f);
        SpArrow.flip = UIBasicSprite.Flip.Horizontally;
    }

    public void DoFold()
    {
        isFold = !isFold;

        // Springs to x 0 when folded or x -580 when unfolded at strength 10, and sets the arrow
        // flip to match.
        var endPos = isFold ? new Vector3(0f, -28f, 0f) : new Vector3(-580f, -28f, 0f);
        SpringPanel.Begin(MovingTarget, endPos, 10f);
        SpArrow.flip = (isFold) ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing;
    }

    public static UIGuildWar_Board CreateComponent(Transform parent)
    {
        GameObject obj = UnityEngine.Object.Instantiate(GetPrefab_UIGuildWar_Board()) as GameObject;

        // Parents the instance and resets its local transform so it sits at the parent's origin
        // with unit scale; returns the component on the root object.
        Transform tr = obj.transform;
        tr.parent = parent;
        tr.localPosition = Vector3.zero;
        tr.localRotation = Quaternion.identity;
        tr.localScale = Vector3.one;
        UIGuildWar_Board ui = obj.GetComponent<UIGuildWar_Board>();
        return ui;
    }

    static UnityEngine.Object GetPrefab_UIGuildWar_Board()
    {
        // Loads the board prefab by name from the guild war asset bundle.
        return ResourceManager.LoadData<UnityEngine.Object>(AssetBundleNames.UIGuildWar, prefab_UIGuildWar_Board, ResourceManager.StringKeys.ext, false);
    }
}
