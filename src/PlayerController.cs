/*
 * Handles player input in battle: selecting an allied unit, dragging from it to an enemy or a
 * ground point, ordering attacks or moves, and panning or zooming the camera. It also persists
 * battle speed, auto-skill flags and guild-war auto-summon in PlayerPrefs. Awake stores the
 * instance in a static field and loads those settings, and OnDestroy writes them back. Start finds
 * the CameraMover and creates the selection, drag and touch effects; Update does nothing until
 * then, and afterwards, while the screen is unlocked, each frame runs UpdateDrag followed by
 * UpdateInput_Mobile. A press on an ally makes it the drag owner, UpdateDrag tracks the target
 * while the pointer moves, and the release in Process_Touch turns that target or the picked ground
 * point into a hunt or move order.
 */
using System;
using UnityEngine;

/// <summary>
/// Pairs a GameObject with its Transform, read once at construction, so the effect code can reuse
/// it.
/// </summary>
public struct CachedObject
{
	public GameObject go;
	public Transform tr;
	public CachedObject(GameObject InGo)
	{
		go = InGo;
		tr = InGo.transform;
	}
}

public class PlayerController : MonoBehaviour
{
    #region Enum
    /// <summary>
    /// Bits 0 to 9 are party slots, and PARTY_ALL (0x3FF) sets all ten; IsAutoSkill maps slot n to
    /// bit 1 &lt;&lt; n.
    /// </summary>
    [System.Flags]
    public enum eAutoSkill : int
    {        
        NONE = 0,

        PARTY_01 = 1 << 0,
        PARTY_02 = 1 << 1,
        PARTY_03 = 1 << 2,
        PARTY_04 = 1 << 3,
        PARTY_05 = 1 << 4,
        PARTY_06 = 1 << 5,
        PARTY_07 = 1 << 6,
        PARTY_08 = 1 << 7,
        PARTY_09 = 1 << 8,
        PARTY_10 = 1 << 9,
        PARTY_ALL = 0x3FF,

        GUILDRAID_MEMBER = 1 << 15,
        GUILDRAID_MEMBER_SUMMON = 1 << 16,
        GUILDRAID_ALL = GUILDRAID_MEMBER | GUILDRAID_MEMBER_SUMMON,

        /// <summary>
        /// ALL includes this flag but none of the three target flags below, which
        /// GetPriority_Constellation reads.
        /// </summary>
        PRIORITY_TARGET_ON =    1 << 20,

        PRIORITY_TARGET_BOSS = 1 << 21,
        PRIORITY_TARGET_LEFT_TOWER = 1 << 22,
        PRIORITY_TARGET_RIGHT_TOWER = 1 << 23,

        ALL = PARTY_ALL | GUILDRAID_ALL | PRIORITY_TARGET_ON,
    }
    #endregion Enum

    #region Field
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so pc is null outside this object's lifetime.
    /// </summary>
    protected static PlayerController PC;
    public static PlayerController pc { get { return PC; } }
    public static Unit SelectedUnit;
    private CameraMover cameraMover;

    public static readonly string strFire1 = "Fire1";

    /// <summary>
    /// These effects exist only after InitEffect has set bHasEffect; in auto-play mode they keep
    /// default values, so every use checks bHasEffect first.
    /// </summary>
    private CachedObject FxAllySelect;
    private CachedObject FxEnemySelect;
	private CachedObject FxDragSelect;
	private CachedObject FxDragTarget;
	private CachedObject FxMouseTouch;

	private FX_DragableTexture FxDragChain;

    private bool bBattleSpeed = false;
    public bool battleSpeed
    {
        get { return bBattleSpeed; }
        set { bBattleSpeed = value;}
    }

	private bool bGuildWarAutoSummon = false;
    public bool GuildWarAutoSummon
    {
		get { return bGuildWarAutoSummon; }
		set { bGuildWarAutoSummon = value;}
    }

	private bool bHasEffect = false;
    private bool bStarted = false;

    /// <summary>
    /// Middle-button camera pan state used by UpdateInput_PC; vPrevPosition holds the mouse
    /// position from the previous frame of the pan.
    /// </summary>
    private bool bStartCameraMove = false;
    private Vector3 vPrevPosition;

	/// <summary>
	/// The ally pressed on touch down; while it is non-null, UpdateDrag treats the pointer as
	/// dragging from this unit.
	/// </summary>
	private Unit DragOwner = null;
	public struct TouchInfo
    {
        public Vector3 vPos;
        public float fTime;
    }
	/// <summary>
	/// Start position and time of each of the first two fingers, used to require that both fingers
	/// went down within one second of each other.
	/// </summary>
	private TouchInfo[] touchStartInfo = new TouchInfo[2] { new TouchInfo(), new TouchInfo() };
    private Vector3 vStartPos_DragOwner = Vector3.zero;

	/// <summary>
	/// The enemy last found under the dragged pointer; the release attacks it.
	/// </summary>
	private Unit DragTarget = null;

	/// <summary>
	/// True between an accepted touch down and its release. It is cleared when a tap on an enemy
	/// has already issued an attack, so the release does not also issue a move.
	/// </summary>
	private bool bIsOneTouchDown = false;
	private bool ShowDragEffect = false;

    public eAutoSkill AutoSkillFlag = 0;
    /// <summary>
    /// Array order sets the priority: boss, then left tower, then right tower.
    /// </summary>
    public static readonly eAutoSkill[] PrioritySet_Constellation = new eAutoSkill[]
    {
        eAutoSkill.PRIORITY_TARGET_BOSS,
        eAutoSkill.PRIORITY_TARGET_LEFT_TOWER,
        eAutoSkill.PRIORITY_TARGET_RIGHT_TOWER,
    };
    #endregion Field

    #region Unity Event
	protected void OnDestroy()
    {
		PC = null;
		SelectedUnit = null;

        // Saved as integers and read back in Awake; the flags are stored as the enum's int value.
        PlayerPrefs.SetInt(Utility.PrefKeys.BattleSpeedKey, bBattleSpeed ? 1 : 0);
        PlayerPrefs.SetInt(Utility.PrefKeys.AutoSkillFlagKey, (int)AutoSkillFlag);
		PlayerPrefs.SetInt(Utility.PrefKeys.GuildWarAutoSummon, bGuildWarAutoSummon ? 1 : 0 );
    }

    void Awake()
	{
        PC = this;
        // When a key is missing, the defaults are false and NONE.
        bBattleSpeed = PlayerPrefs.HasKey(Utility.PrefKeys.BattleSpeedKey) ? PlayerPrefs.GetInt(Utility.PrefKeys.BattleSpeedKey) > 0 : false;
        AutoSkillFlag = (eAutoSkill)(PlayerPrefs.HasKey(Utility.PrefKeys.AutoSkillFlagKey) ? PlayerPrefs.GetInt(Utility.PrefKeys.AutoSkillFlagKey) : 0);
		bGuildWarAutoSummon = PlayerPrefs.HasKey(Utility.PrefKeys.GuildWarAutoSummon) ? PlayerPrefs.GetInt(Utility.PrefKeys.GuildWarAutoSummon) > 0 : false;
    }

    void Start()
	{
		cameraMover = FindObjectOfType<CameraMover>();

		InitEffect();
        bStarted = true;
    }

    protected virtual void Update()
    {
        if (bStarted == false)
            return;

        // During the first 5 seconds after BattleBegin, with nothing selected and auto-play off,
        // the first own unit is selected automatically.
        if (SelectedUnit == null && GameController.gc != null && GameController.gc.MyUnit.Count > 0 &&
            GameController.gc.battleState == GameController.BattleState.BattleBegin &&
            GameController.gc.BattleBeginStartTime + 5f > Time.time && Utility.Game.IsAutoPlayMode(SceneController.Mode) == false)
        {
            SetSelectUnit(GameController.gc.MyUnit[0]);
        }
        
		if (LockScreenManager.instance.IsLockScreen() == false)
		{
			UpdateInput();
		}

    }
    #endregion Unity Event

    #region Method
    /// <summary>
    /// The camera follower is updated even in auto-play, but the selection and rings are not. A new
    /// non-null unit gets the ally ring and returns early; reselecting the same non-null unit
    /// changes nothing; null hides the ally ring. The enemy ring is hidden on any change.
    /// </summary>
    public void SetSelectUnit(Unit ut, bool bSetFollower = true)
    {
        if (cameraMover != null && bSetFollower)
            cameraMover.SetFollower(ut);

        if (Utility.Game.IsAutoPlayMode(SceneController.Mode))
            return;

        if (SelectedUnit != ut)
        {
            SelectedUnit = ut;

            if (bHasEffect) FxEnemySelect.go.SetActive(false);
            if (ut != null)
            {
                if (bHasEffect)
                {
                    if (!FxAllySelect.go.activeSelf) FxAllySelect.go.SetActive(true);

                    // Passing false keeps the ring's local offset under the unit, so the ring
                    // follows the unit.
                    FxAllySelect.tr.SetParent(ut.tr, false);
                    FxAllySelect.tr.localScale = Vector3.one;
                }

                return;
            }
        }
        else if (ut != null)
            return;

        if (bHasEffect) FxAllySelect.go.SetActive(false);
    }
        



    /// <summary>
    /// Returns the unit hit on the SelectUnit layer. A unit whose team index is above zero is
    /// returned only when a unit is selected and the hit unit can be targeted by it.
    /// </summary>
    private Unit GetClickedUnit()
	{
        int iMask = Utility.Game.GetCustomLayerMask(Utility.Game.ECustomLayer.SelectUnit);

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit _hit;
        if (Physics.Raycast(ray, out _hit, Mathf.Infinity, iMask)) // Unit only
        {
            Unit _unit = _hit.collider.GetComponentInParent<Unit>();

            if (_unit.GetTeamIndex() > 0) // enemy
            {
                if (SelectedUnit == null)
                    return null;

                if ((!SelectedUnit.isDetecting && _unit.isHidden)
                    || _unit.isImpossibleTargeting
                    || _unit.isIceMan
                    || _unit.isGhost)
                    return null;
            }

            return _unit;
        }

        return null;
	}




    /// <summary>
    /// Uses RaycastAll with a range of 100 and checks each hit in array order, so a non-enemy hit
    /// does not hide an enemy on the same ray. "Enemy" means a team different from OwnerUnit's.
    /// </summary>
    private Unit GetClickedEmemy(Unit OwnerUnit)
    {
        int iMask = Utility.Game.GetCustomLayerMask(Utility.Game.ECustomLayer.SelectUnit);

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit[] _hits = Physics.RaycastAll(ray, 100f, iMask);

		for (int i = 0; i < _hits.Length; i++)
        {
            Unit _unit = _hits[i].collider.GetComponentInParent<Unit>();
			if(_unit.GetTeamIndex() != OwnerUnit.GetTeamIndex()) // enemy
            {
                if ((!OwnerUnit.isDetecting && _unit.isHidden)
                    || _unit.isImpossibleTargeting
                    || _unit.isIceMan
                    || _unit.isGhost)
                    continue;

                return _unit;
            }
        } // for

        return null;
    }




    /// <summary>
    /// Uses the PickableObject layer when area control exists, and the Navi layer otherwise. When
    /// nothing is hit, it returns false and sets outPos to zero. It needs cameraMover, which Start
    /// assigns.
    /// </summary>
    public bool GetPickPoint(out Vector3 outPos)
    {
        Utility.Game.ECustomLayer eLayer = Utility.Game.ECustomLayer.PickableObject;

        if (cameraMover.isExistAreaControl == false)
            eLayer = Utility.Game.ECustomLayer.Navi;

        int iLayerMask = Utility.Game.GetCustomLayerMask(eLayer);

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit _hit;
        if (Physics.Raycast(ray, out _hit, Mathf.Infinity, iLayerMask))
        {
            outPos = _hit.point;
            return true;
        }
        outPos = Vector3.zero;
        return false;
    }

    /// <summary>
    /// Same as the overload above, but casts the caller's ray instead of one from the mouse
    /// position.
    /// </summary>
    public bool GetPickPoint(ref Ray InRay,out Vector3 outPos)
    {
        Utility.Game.ECustomLayer eLayer = Utility.Game.ECustomLayer.PickableObject;

        if (cameraMover.isExistAreaControl == false)
            eLayer = Utility.Game.ECustomLayer.Navi;

        int iLayerMask = Utility.Game.GetCustomLayerMask(eLayer);

        RaycastHit _hit;
        if (Physics.Raycast(InRay, out _hit, Mathf.Infinity, iLayerMask))
        {
            outPos = _hit.point;
            return true;
        }
        outPos = Vector3.zero;
        return false;
    }

	/// <summary>
	/// Runs each frame before input handling. Once the pointer moves more than 25 pixels from the
	/// press, the drag effect stays on. Targets are tried in order: an enemy under the pointer,
	/// then the previous target while the pointer stays near it, then a ground point, which also
	/// clears the target.
	/// </summary>
	private void UpdateDrag()
    {
        if(DragOwner != null)
        {
            if (ShowDragEffect || Vector2.Distance(vStartPos_DragOwner, Input.mousePosition) > 25f)
            {
                ShowDragEffect = true; //강제로 드래그! 안그러면 드래그 중 첫번째 위치 클릭하면 트리거가 발동이 안되서..
                Unit Click = GetClickedEmemy(DragOwner);
                if (Click != null && !Click.isDied)
                {
                    DragTarget = Click;
                    DragingTarget(DragTarget.tr.position, DragOwner);
                }
                else
                {
                    if (DragTarget != null && !DragTarget.isDied)
                    {
                        Vector3 DragPoint = Camera.main.WorldToScreenPoint(DragTarget.tr.position);
                        // For example, a target drawn at screen (400,300) with the pointer at
                        // (460,380) is exactly 100 pixels away, so the lock is kept.
                        if (Vector2.Distance(DragPoint, Input.mousePosition) <= 100f)
                        {
                            DragingTarget(DragTarget.tr.position, DragOwner);
                            return;
                        }
                    }
                    Vector3 DragPos;
                    if (GetPickPoint(out DragPos))
                    {
                        DragingTarget(DragPos, DragOwner);
                    }
                    DragTarget = null;
                }
            }
        }


	}




    /// <summary>
    /// Clears all drag state and hides the three drag effects.
    /// </summary>
    private void ResetDragData()
    {
        DragOwner = null;
        DragTarget = null;
        vStartPos_DragOwner = Vector3.zero;
        ShowDragEffect = false;
        if(bHasEffect)
        {
            if (FxDragTarget.go != null && FxDragTarget.go.activeSelf)
                FxDragTarget.go.SetActive(false);
            if (FxDragSelect.go != null && FxDragSelect.go.activeSelf)
                FxDragSelect.go.SetActive(false);
            if (FxDragChain.cachedGameObject != null && FxDragChain.cachedGameObject.activeSelf)
                FxDragChain.cachedGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// On press, a selectable ally with team index below 1 and canTouchType is selected without
    /// moving the camera and becomes the drag owner. An enemy press with a controllable unit
    /// selected attacks at once, and any other press resets the drag. On release after an accepted
    /// press, the drag target is hunted if it is an enemy; otherwise the unit moves to the picked
    /// point, unless the release lands on the selected unit itself.
    /// </summary>
    private void Process_Touch(bool bTouchDown)
    {
        if (Utility.Game.IsAutoPlayMode(SceneController.Mode))
            return;

        Unit Click = GetClickedUnit();

        bool bReset = false;

        if (bTouchDown)
        {
            bIsOneTouchDown = true;
            if (Click != null && Click.aiController.IsCanSelect())
            {
				if(Click.GetRealTeamIndex() < 1)
				{
					if(Click.canTouchType)
					{
						SetSelectUnit(Click, false);
						DragOwner = Click;
                        vStartPos_DragOwner = Input.mousePosition;
                    }
				}
				else if (SelectedUnit != null && SelectedUnit.IsCanControl() && SelectedUnit.GetTeamIndex() != Click.GetTeamIndex()) 
                {
                    SetTargetEnemyEffect(Click);
                    SelectedUnit.HuntTarget(Click, true); //강제로 공격!
					bIsOneTouchDown = false;
                }
            }
			else
			{
				bReset = true;
			}
        }
        else if (bIsOneTouchDown)
        {
            if (SelectedUnit != null)
            {
                SetSelectUnit(SelectedUnit);
                if (SelectedUnit.IsCanControl())
                {
                    bool bTouchEnemy = false;
                    if(DragTarget != null)
                    {
                        if (SelectedUnit.GetTeamIndex() != DragTarget.GetTeamIndex())
                        {
                            SetTargetEnemyEffect(DragTarget);
                            SelectedUnit.HuntTarget(DragTarget, true);
                            bTouchEnemy = true;
                        }
                    }
                    Vector3 vPickPoint;
                    if (bTouchEnemy == false && SelectedUnit != Click && GetPickPoint(out vPickPoint))
                    {
                        SelectedUnit.MoveTo(vPickPoint, true); //강제로 이동
                        if (bHasEffect)
                        {
                            // Turning the marker off and back on lets its OnEnable run again at
                            // the new point.
                            FxMouseTouch.go.SetActive(false);
                            FxMouseTouch.tr.position = vPickPoint;
                            FxMouseTouch.go.SetActive(true);
                        }
                    }
                }
            }
            bIsOneTouchDown = false;
            bReset = true;
        }

        if (bReset)
        {
            ResetDragData();
        }
    }

    /// <summary>
    /// Each frame handles only the first matching input, in this order: middle-button pan, wheel
    /// zoom, then Fire1 press or release.
    /// </summary>
    void UpdateInput_PC()
    {
        Vector3 vDelta = Vector3.zero;
        float fWheel = Input.GetAxis("Mouse ScrollWheel");
        if (bStartCameraMove)
        {
            if (Input.GetMouseButtonUp(2))
            {
                bStartCameraMove = false;
                cameraMover.DragStop();
                return;
            }

            // For example, moving the mouse 20 pixels right gives -20, scaled to -2, so the camera
            // is dragged 2 units along its flattened negative right axis.
            vDelta = vPrevPosition - Input.mousePosition;
            vDelta *= 0.1f;

            Vector3 right = Camera.main.transform.right;
            right.y = 0;

            Vector3 front = Camera.main.transform.up;
            front.y = 0;

            vDelta = right * vDelta.x + front * vDelta.y;

            if (vDelta.magnitude > 0)
            {
                cameraMover.Drag(vDelta);
            }
            vPrevPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButtonDown(2))
        {
            if (bStartCameraMove == false)
            {
                bStartCameraMove = true;
                vPrevPosition = Input.mousePosition;
            }
        }
        else if (fWheel != 0f)
        {

            cameraMover.Zoom(fWheel);
        }
        else if (Input.GetButtonDown(strFire1) && !Utility.Game.IsHitUI())
        {
            Process_Touch(true);
        }
        else if (Input.GetButtonUp(strFire1) && !Utility.Game.IsHitUI())
        {
            Process_Touch(false);
        }
    }
    /// <summary>
    /// Records when and where the first two fingers start. Two or more touches pan or pinch the
    /// camera; fewer pass Fire1 press and release to Process_Touch.
    /// </summary>
    void UpdateInput_Mobile()
    {
        Vector3 vDelta = Vector3.zero;

        for (int i = 0, _count = Mathf.Min(2, Input.touchCount); i < _count; ++i)
        {
            var touch = Input.GetTouch(i);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    {
                        touchStartInfo[i].vPos = touch.position;
                        touchStartInfo[i].fTime = Time.realtimeSinceStartup;
                    }
                    break;
            }
        }


        if (Input.touchCount >= 2)
        {
            // A second finger cancels any drag and any pending press.
            ResetDragData();
            bIsOneTouchDown = false;

            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            if (touchZero.phase == TouchPhase.Moved && touchOne.phase == TouchPhase.Moved
                && Mathf.Abs(touchStartInfo[0].fTime - touchStartInfo[1].fTime) < 1.0f)
            {
                Vector2 vDist = touchZero.position - touchOne.position;

                float fDeltaDist = 0;
                bool bDrag = false;
                // A positive dot product means the fingers move the same way, which pans;
                // otherwise the change in finger spacing drives a pinch zoom.
                if (Vector2.Dot(touchZero.deltaPosition.normalized, touchOne.deltaPosition.normalized) > 0.0f)
                {
                    Vector2 vDrag = touchZero.deltaPosition + touchOne.deltaPosition;

                    Vector3 right = Camera.main.transform.right;
                    right.y = 0;

                    Vector3 front = Camera.main.transform.up;
                    front.y = 0;

                    vDelta = right * -vDrag.x + front * -vDrag.y;

                    bDrag = true;
                }
                else
                {
                    // For example, fingers now 300 pixels apart that were 280 apart give a delta
                    // of 20, and Zoom receives 2.5.
                    Vector2 vPrevDist = (touchZero.position - touchZero.deltaPosition) - (touchOne.position - touchOne.deltaPosition);

                    fDeltaDist = vDist.magnitude - vPrevDist.magnitude;
                }

                // Speeds in pixels per second; both fingers must exceed 1, or the camera drag
                // stops.
                float fDist0 = touchZero.deltaPosition.magnitude / touchZero.deltaTime;
                float fDist1 = touchOne.deltaPosition.magnitude / touchOne.deltaTime;

                if (fDist0 > 1.0f && fDist1 > 1.0f)
                {
                    if (bDrag)
                    {
                        cameraMover.Drag(vDelta * 0.15f);
                    }
                    else
                    {
                        cameraMover.Zoom(fDeltaDist * 0.125f);
                    }
                }
                else
                {
                    cameraMover.DragStop();
                }

            }
        }
        else
        {
            cameraMover.DragStop();

            if (Input.GetButtonDown(strFire1) && !Utility.Game.IsHitUI())
            {
                Process_Touch(true);
            }
            else if (Input.GetButtonUp(strFire1) && !Utility.Game.IsHitUI())
            {
                Process_Touch(false);
            }
        }
    }

    /// <summary>
    /// A dead selected unit is cleared first, so drag and touch handling never act on it.
    /// </summary>
    protected virtual void UpdateInput()
    {
        if (SelectedUnit != null && SelectedUnit.isDied)
        {
            ResetDragData();
			SetSelectUnit(null);
        }
		
        UpdateDrag();
        UpdateInput_Mobile();
    }

    /// <summary>
    /// Skipped in auto-play, which leaves bHasEffect false and turns every effect update into a
    /// no-op.
    /// </summary>
    private void InitEffect()
    {
        if (Utility.Game.IsAutoPlayMode(SceneController.Mode))
            return;

        FxAllySelect = new CachedObject(Instantiate(EffectPool.GetNormalSelectObject(), Vector3.zero, Quaternion.identity) as GameObject);
        FxAllySelect.tr.localPosition = Vector3.zero;
        FxAllySelect.tr.localScale = Vector3.one;

        FxEnemySelect = new CachedObject(Instantiate(EffectPool.GetEnemySelectObject(), Vector3.zero, Quaternion.identity) as GameObject);
        FxEnemySelect.tr.localPosition = Vector3.zero;
        FxEnemySelect.tr.localScale = Vector3.one;

        FxDragSelect = new CachedObject(Instantiate(EffectPool.GetDragSelectObject(), Vector3.zero, Quaternion.identity) as GameObject);
        FxDragSelect.tr.localPosition = Vector3.zero;
        FxDragSelect.tr.localScale = Vector3.one;

        // Only the FX_DragableTexture in the drag-link clone is kept.
        var clone = Instantiate(EffectPool.GetDragLinkObject(), Vector3.zero, Quaternion.identity) as GameObject;
        FxDragChain = clone.GetComponentInChildren<FX_DragableTexture>();

        FxDragTarget = new CachedObject(Instantiate(EffectPool.GetDragTargetObject(), Vector3.zero, Quaternion.identity) as GameObject);
        FxDragTarget.tr.localPosition = Vector3.zero;
        FxDragTarget.tr.localScale = Vector3.one;

        FxMouseTouch = new CachedObject(Instantiate(EffectPool.GetMouseTouch(), Vector3.zero, Quaternion.identity) as GameObject);
        FxMouseTouch.tr.localPosition = Vector3.zero;
        FxMouseTouch.tr.localScale = Vector3.one;

        bHasEffect = true;
    }


    /// <summary>
    /// The chain starts 1 unit from the owner and points toward the target, with a length of the
    /// distance minus 2, floored at 0. For example, a point 5 units away gives a Dist of 3.
    /// </summary>
    private void DragingTarget(Vector3 mTouchPos, Unit InSelected)
    {
        if (bHasEffect)
        {
            FxDragTarget.tr.position = mTouchPos;
            FxDragSelect.tr.position = InSelected.tr.position;

            Vector3 _dir = mTouchPos - InSelected.tr.position;
            FxDragChain.cachedTransform.rotation = Quaternion.FromToRotation(Vector3.forward, _dir);
            FxDragChain.cachedTransform.localPosition = _dir.normalized * 1f + InSelected.tr.position;

            float _dist = Vector3.Distance(mTouchPos, InSelected.tr.position);
            _dist = Mathf.Max(0f, _dist - 2f);

            FxDragChain.Dist = _dist;

            if (!FxDragTarget.go.activeSelf)
                FxDragTarget.go.SetActive(true);

            if (!FxDragSelect.go.activeSelf)
                FxDragSelect.go.SetActive(true);

            if (!FxDragChain.cachedGameObject.activeSelf)
                FxDragChain.cachedGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The enemy ring is hidden first; a non-null unit then gets it re-parented under itself.
    /// </summary>
    void SetTargetEnemyEffect(Unit ut)
    {
        if (bHasEffect)
        {
            FxEnemySelect.go.SetActive(false);
            if (ut != null)
            {
                FxEnemySelect.go.SetActive(true);
                FxEnemySelect.tr.SetParent(ut.tr, false);
                FxEnemySelect.tr.localScale = Vector3.one;
            }
        }
    }




    public bool IsAutoSkill(int iSlot)
    {
        return IsAutoSkill(AutoSkillFlag, iSlot);
    }


    /// <summary>
    /// Returns the first flag in the priority array that is set, or BOSS when none is set.
    /// </summary>
    public eAutoSkill GetPriority_Constellation()
    {
        for(int i=0;i< PrioritySet_Constellation.Length;++i)
        {
            if (CheckAutoSkillFlag(AutoSkillFlag, PrioritySet_Constellation[i]))
                return PrioritySet_Constellation[i];
        } // for

        return eAutoSkill.PRIORITY_TARGET_BOSS;
    }
    #endregion Method

    #region Static Method
    /// <summary>
    /// Slots outside 0 to 9 return false; for example, slot 3 checks bit 1 &lt;&lt; 3, which is
    /// PARTY_04.
    /// </summary>
    public static bool IsAutoSkill(eAutoSkill CheckTargetFlag, int iSlot)
    {
        if (iSlot >= 10 || iSlot < 0)
            return false;

        eAutoSkill eflag = (eAutoSkill)(1 << iSlot);
        return CheckAutoSkillFlag(CheckTargetFlag, eflag);
    }

    /// <summary>
    /// True when any bit of flag is set in the target, so a multi-bit flag such as PARTY_ALL
    /// matches if a single slot is set.
    /// </summary>
    public static bool CheckAutoSkillFlag(eAutoSkill CheckTargetFlag, eAutoSkill flag)
    {
        return ((int)CheckTargetFlag & (int)flag) > 0;
    }
    #endregion Static Method
}
