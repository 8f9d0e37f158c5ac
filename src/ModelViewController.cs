/*
 * Shows one 3D creature or NPC model at a time under one of several scene anchors, with an
 * optional background sprite, drag-to-spin and tap-to-animate. Each public AttachModel_* entry
 * point sets the rotation and touch flags and the camera. It then calls one of two private
 * AttachModel overloads, which release the previous model through ResetModel, get a new one from
 * ResourceManager and pass it to SetModel for placement, material and animation setup. Pooled
 * models are recorded in the *WhenCreated fields so ReturnResource can give the mesh and material
 * back, while path-loaded models are destroyed instead. A separate boss carousel keeps an old and
 * a new boss model on three rotating Anchor_Mover slots and slides DragCamera between them with a
 * SpringPosition.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelViewController : Singleton_AssetUI<ModelViewController>
{
    /// <summary>
    /// Each value before MAX is used as a position in strBGNames; MAX is the count and SetBG
    /// rejects it.
    /// </summary>
    public enum eBGKind
    {
        HeroMngNew,
        HeroMng,
        PartyMng,
        Constellation,
        Kabbalah,
        TreasureShop,
        Summon,
        Laboratory,
        DeathKnight,

        MAX,
    };

    /// <summary>
    /// The order must match eBGKind, because SetBG reads strBGNames[(int)eKind]; a new kind added
    /// before MAX needs an entry at the same position here.
    /// </summary>
    private static readonly string[] strBGNames = 
    {
        "Atlas03/BGAtlas/he_background",
        "Atlas03/BGAtlas/he_background",
        "Atlas03/BGAtlas/party_background",
        "Atlas03/BGAtlas/star_back",
        "Atlas03/BGAtlas2/BG_Kabbalah",
        "Atlas03/BGAtlas2/Bg_Shopback",
        "Atlas03/BGAtlas/he_background",
        "Atlas06/BGAtlas3/BG_lab",
        "Atlas06/BGAtlas3/death_knight_bg",
    };


    /// <summary>
    /// Most attach calls switch this camera on. IsClickedUnit casts its touch ray from it, and
    /// SetBG uses it to place the HeroMngNew background.
    /// </summary>
    public UnityEngine.Camera modelCamera;

    // 모델 붙이는 장소
    [SerializeField] Transform Anchor_HeroMng;
    [SerializeField] Transform Anchor_HeroMngGrowup;
    [SerializeField] Transform Anchor_PartyMng;
    [SerializeField] Transform Anchor_Summon;
    [SerializeField] Transform Anchor_KabbalahNPC;
    [SerializeField] Transform Anchor_SummonNPC;
    [SerializeField] Transform Anchor_TreasureShopNPC;
    [SerializeField] Transform Anchor_LaboratoryGenie;
    [SerializeField] Transform Anchor_LaboratoryResearch;
    [SerializeField] Transform Anchor_DeathKnight;

    [SerializeField] UISprite ModeBG;


    [SerializeField] UIViewport DragCameraViewPort;
    [SerializeField] GameObject DragCamera;
    /// <summary>
    /// Three carousel slots. Index 1 holds the boss being shown, 2 and 0 receive the incoming boss
    /// for next and previous, and the finish handlers rotate the entries, so at least three are
    /// needed.
    /// </summary>
    [SerializeField] Transform[] Anchor_Mover;


    GameObject Model;
    GameObject Shadow;
    Transform TrModel;
    /// <summary>
    /// ResIndex of the current pooled model, with 0 meaning none. When both are 0, AttachModel
    /// takes its same-index branch and, with no TrModel, creates nothing.
    /// </summary>
    int SelectedResIndex = 0;
    /// <summary>
    /// Set by whichever creation path ran last and read later by ResetModel, ReturnResource and
    /// ReturnBossResource, so release follows the most recent creation's choice.
    /// </summary>
    bool bUseMeshPool = true;
    bool bUseRotation = true;
    bool bUseTouchDown = true;
    /// <summary>
    /// True from a press that hit the model until the next release.
    /// </summary>
    bool bTouchDown = false;
    Vector3 vTouchDownPos;
    /// <summary>
    /// Y target of 360 for the snap-back tween, used when the model faces past 180 degrees so it
    /// finishes turning forward instead of spinning back.
    /// </summary>
    static readonly Vector3 vRotRight = new Vector3(0f, 360f, 0f);
    /// <summary>
    /// Rotation captured at press time; it is both the base for drag rotation and the reference
    /// that tells a tap from a drag.
    /// </summary>
    Vector3 SavedRot;

    /// <summary>
    /// These three record what the index-based AttachModel got from the pool, so ReturnResource
    /// returns exactly those objects. Path-loaded models leave them null.
    /// </summary>
    GameObject ModelWhenCreated;
    Material MtrlWhenCreated;
    ResCreature rcWhenCreated;

    public GameObject statMasteryOverflowEffect;
    public GameObject statMasteryEffect;

    /// <summary>
    /// Old* is the boss on Anchor_Mover[1]; New* is the one sliding in, and it becomes Old* when
    /// the spring finishes.
    /// </summary>
    GameObject NewBossModel = null;
    GameObject OldBossModel = null;
    Material NewBossMtrl = null;
    Material OldBossMtrl = null;
    ResCreature NewBossRes = null;
    ResCreature OldBossRes = null;
    SpringPosition BossSpring;

    /// <summary>
    /// True from DragModel_MoveNext/MovePrev until the matching finish handler runs.
    /// </summary>
    [HideInInspector]
    public bool IsMovingSpring = false;

    /// <summary>
    /// Invoked after every PlayModelAnimation and ForcePlayAnimation; ResetModel clears it.
    /// </summary>
    public EmptyDelegate Animation_delegate;
    /// <summary>
    /// Shuffled playlist of main animation names; PlayAnimIndex points at the next entry to play.
    /// </summary>
    List<string> AnimationNames = new List<string>();
    int PlayAnimIndex = 0;
    Animation UnitAnim;
    /// <summary>
    /// Whether the current model has a "LobbyIdle" clip; it chooses which idle is queued after each
    /// action.
    /// </summary>
    bool bLobbyIdle = false;

    public override void Init()
    {
        // The camera, drag camera and background start hidden until an attach or SetBG call turns
        // them on.
        modelCamera.gameObject.SetActive(false);

        DragCamera.SetActive(false);
        ResetBG();

        Vector3 pos = Anchor_HeroMng.localPosition;
        // The factor is multiplied into the anchor's current x, for example 200 with a scale of
        // 1.25 gives 250.
        pos.x = pos.x * Utility.Screen.uiResolutionScale;
        Anchor_HeroMng.localPosition = pos;

        pos = Anchor_PartyMng.localPosition;
        pos.x = pos.x * Utility.Screen.uiResolutionScale;
        Anchor_PartyMng.localPosition = pos;
    }

    public override void OnEnable()
    {

    }

    public override void OnDisable()
    {
        if (Shadow != null)
        {
            // Unparents the shadow so it no longer follows the anchor AttachShadow placed it
            // under.
            Shadow.transform.parent = null;
        }

        if (ModelWhenCreated != null && bUseMeshPool)
        {
            // The mesh goes back to the pool below, so the model and its index are forgotten and
            // the next attach loads the model again.
            Model = null;
            TrModel = null;
            SelectedResIndex = 0;
        }

        // Gives pooled mesh and material back when they came from the pool, and clears the
        // *WhenCreated fields either way.
        ReturnResource();
    }

    // 영웅 관리
    public void AttachModel_HeroMng(int ResIndex)
    {
        // Enabling the component turns on Update, which handles touch spin and tap animations.
        enabled = true;
        bUseRotation = true;
        bUseTouchDown = true;
        modelCamera.gameObject.SetActive(true);

        AttachModel(ResIndex, Anchor_HeroMng, Vector3.zero, true);
    }

    // 영웅 성장
    public void AttachModel_HeroMngGrowup(int ResIndex, Transform parent = null, bool bPlayMainAnim = true)
    {
        enabled = true;
        bUseRotation = true;
        bUseTouchDown = true;
        modelCamera.gameObject.SetActive(true);

        // With no parent given, the model goes under the growth anchor.
        if (parent == null)
        {
            parent = Anchor_HeroMngGrowup;
        }
        AttachModel(ResIndex, parent, Vector3.zero, bPlayMainAnim);
    }

    /// <summary>
    /// The effect is reparented and reset only when it is not already under Anchor_Summon, so
    /// repeated calls keep its current transform. Its layer is forced to 0.
    /// </summary>
    public void AttachModel_SummonEffect(GameObject FX_Summon, Vector3 vPos)
    {
        Transform trChild = FX_Summon.transform;

        if (trChild.parent != Anchor_Summon)
        {
            trChild.parent = Anchor_Summon;
            trChild.localPosition = vPos;
            trChild.localScale = Vector3.one;
            trChild.localRotation = Quaternion.identity;
        }

        if (FX_Summon.layer != 0)
        {
            NGUITools.SetLayer(FX_Summon, 0);
        }
    }

    public void AttachModel_SummonCharacter(int ResIndex, Transform parent)
    {
        enabled = true;
        bUseRotation = true;
        bUseTouchDown = true;

        // Unlike the other character entry points, this one hides the background and leaves
        // modelCamera's state as it is.
        ResetBG();

        AttachModel(ResIndex, parent, Vector3.zero, true);
    }

    public NpcController AttachModel_SummonNPC(string ModelPath, string MtrlPath)
    {
        enabled = true;
        bUseRotation = false;
        bUseTouchDown = true;
        modelCamera.gameObject.SetActive(true);

        AttachModel(ModelPath, MtrlPath, Anchor_SummonNPC, Vector3.zero);

        // Wraps the Model that AttachModel has just set, so it must come after that call.
        return NpcController.CreateComponent(Model, NpcController.eNpcType.Summon);
    }

    public void AttachModel_PartyMng(int ResIndex)
    {
        enabled = true;
        bUseRotation = true;
        bUseTouchDown = true;
        modelCamera.gameObject.SetActive(true);

        AttachModel(ResIndex, Anchor_PartyMng, Vector3.zero, true);
    }

    public NpcController AttachModel_KabbalahNPC(string ModelPath, string MtrlPath)
    {
        enabled = true;
        bUseRotation = false;
        bUseTouchDown = true;
        modelCamera.gameObject.SetActive(true);

        AttachModel(ModelPath, MtrlPath, Anchor_KabbalahNPC, Vector3.zero);

        return NpcController.CreateComponent(Model, NpcController.eNpcType.Kabbalah);
    }

    public NpcController AttachModel_TreasureShopNPC(string ModelPath, string MtrlPath)
    {
        enabled = true;
        bUseRotation = false;
        bUseTouchDown = true;
        modelCamera.gameObject.SetActive(true);

        AttachModel(ModelPath, MtrlPath, Anchor_TreasureShopNPC, Vector3.zero);

        return NpcController.CreateComponent(Model, NpcController.eNpcType.Treasure);
    }

    public void AttachModel_LaboratoryGenie(int ResIndex)
    {
        enabled = true;
        bUseRotation = false;
        // Rotation and touch are both off, so IsClickedUnit returns false and taps never play
        // animations here.
        bUseTouchDown = false;
        modelCamera.gameObject.SetActive(true);

        AttachModel(ResIndex, Anchor_LaboratoryGenie, Vector3.zero, true);
    }

    public void AttachModel_LaboratoryResearch(int ResIndex)
    {
        enabled = true;
        bUseRotation = false;
        bUseTouchDown = false;
        modelCamera.gameObject.SetActive(true);

        // bPlayMainAnim keeps its false default, so the model starts on LobbyIdle if it has that
        // clip, or stays unanimated.
        AttachModel(ResIndex, Anchor_LaboratoryResearch, Vector3.zero);
    }

    public void AttachModel_DeathKnight(int ResIndex)
    {
        enabled = true;
        bUseRotation = true;
        bUseTouchDown = true;
        modelCamera.gameObject.SetActive(true);

        AttachModel(ResIndex, Anchor_DeathKnight, Vector3.zero);
    }

    /// <summary>
    /// Only position and scale are reset; the child keeps its own local rotation.
    /// </summary>
    public void AttachFX_DeathKnight(Transform trChild, Vector3 vLoc)
    {
        trChild.parent = Anchor_DeathKnight;
        trChild.localPosition = vLoc;
        trChild.localScale = Vector3.one;
    }

    /// <summary>
    /// Shared placement step for every model kind. A null mesh returns before anything changes, so
    /// the touch state and SelectedResIndex stay as they were.
    /// </summary>
    private void SetModel(ResCreature res, GameObject MeshObject, Material outMtrl, Transform Parent, Vector3 vLoc, bool bPlayMainAnim = false)
    {
        if (MeshObject == null)
        {
            return;
        }

        bTouchDown = false;
        TrModel = MeshObject.transform;

        //------------------------------------------------------------------
        // 터치시 회전을 위한 기본 리소스 매개변수

        SphereCollider sphere = MeshObject.GetComponent<SphereCollider>();
        // Sizes the collider used for touch hits to radius 1, centred one unit above the model's
        // origin.
        if (sphere != null)
        {
            sphere.radius = 1f;
            sphere.center = new Vector3(0f, 1f, 0f);
        }

        //------------------------------------------------------------------

        TrModel.parent = Parent;
        TrModel.localPosition = vLoc;

        SavedRot = Vector3.zero;

        if (res != null)
        {
            SelectedResIndex = res.Index;
            // A viewScale of 0 is treated as unset and written back as 1 into the ResCreature
            // itself, so later models from the same entry also get 1.
            if (res.viewScale == 0.0f)
            {
                res.viewScale = 1.0f;
            }
            TrModel.localScale = new Vector3(res.viewScale, res.viewScale, res.viewScale);
            // For example, viewRotationY of 30 turns the model 30 degrees about the up axis under
            // its anchor.
            TrModel.localRotation = Quaternion.AngleAxis(res.viewRotationY, Vector3.up);

            if (outMtrl != null)
            {
                // Only resource-backed models get the constellation colour; every non-null
                // material then gets white colour and amount 1.2 below.
                outMtrl.SetColor(Unit.ShaderPropertyString._ConstellationColor, res.color);
            }
        }
        else
        {
            SelectedResIndex = 0;
            TrModel.localScale = Vector3.one;
            TrModel.localRotation = Quaternion.identity;
        }

        if (outMtrl != null)
        {
            outMtrl.SetColor(Unit.ShaderPropertyString._Color, Color.white);
            outMtrl.SetFloat(Unit.ShaderPropertyString._Amount, 1.2f);
        }

        ResourceManager.SetMaterial(MeshObject, outMtrl);

        // Runs last, after placement, so a main animation starts with the model already in place.
        InitAnimations(MeshObject, bPlayMainAnim);
    }


    // 로딩 리소스
    private void AttachModel(int ResIndex, Transform Parent, Vector3 vLoc, bool bPlayMainAnim = false)
    {
        // With the same index the existing model is reused. It is only moved when the anchor
        // differs, and it then gets default scale and rotation instead of the resource's view
        // values; for example, a model shown by AttachModel_HeroMng moves to the party anchor
        // without reloading.
        if (SelectedResIndex == ResIndex)
        {
            if (TrModel != null)
            {
                if (TrModel.parent != Parent)
                {
                    TrModel.parent = Parent;
                    TrModel.localScale = Vector3.one;
                    TrModel.localRotation = Quaternion.identity;
                    SavedRot = Vector3.zero;
                    TrModel.localPosition = vLoc;

                    if (bPlayMainAnim)
                    {
                        PlayModelAnimation();
                    }
                }
            }
            return;
        }

        // Releases the previous model and its pooled resources before the out parameters overwrite
        // Model.
        ResetModel();
        Material outMtrl = null;

        ResCreature res = ResourceManager.instance.GetResCreature(ResIndex);

        // Stays true after creation, so ResetModel later only drops this model and ReturnResource
        // hands it back to the pool.
        bUseMeshPool = true;
        ResourceManager.instance.Create3DModel(res, out Model, out outMtrl, bUseMeshPool);

        SetModel(res, Model, outMtrl, Parent, vLoc, bPlayMainAnim);

        // Recorded after SetModel so ReturnResource can return these exact objects.
        rcWhenCreated = res;
        ModelWhenCreated = Model;
        MtrlWhenCreated = outMtrl;
    }

    // 리소스에 의해서 생성되지 않은 것
    private void AttachModel(string ModelPath, string MtrlPath, Transform Parent, Vector3 vLoc, bool bPlayMainAnim = false)
    {
        ResetModel();
        Material outMtrl = null;

        // Path-loaded models are not pooled, so ResetModel will destroy this one immediately. With
        // rcWhenCreated left null, PlayModelAnimation skips its snap-back tween for them.
        bUseMeshPool = false;
        ResourceManager.instance.Create3DModel(ModelPath, MtrlPath, out Model, out outMtrl, bUseMeshPool);
        SetModel(null, Model, outMtrl, Parent, vLoc, bPlayMainAnim);

        rcWhenCreated = null;
        ModelWhenCreated = null;
        MtrlWhenCreated = null;
    }
    
    /// <summary>
    /// The shadow is instantiated once from the EffectPool template and then reused, being
    /// reparented and reset on each call.
    /// </summary>
    private void AttachShadow(Transform parent)
    {
        if (Shadow == null)
        {
            Shadow = Instantiate(EffectPool.GetShadowObject(), Vector3.zero, Quaternion.identity) as GameObject;
        }

        Transform trShadow = Shadow.transform;

        trShadow.parent = parent;
        trShadow.localPosition = Vector3.zero;
        trShadow.localScale = Vector3.one;
        trShadow.localRotation = Quaternion.identity;

        Shadow.layer = 12;
        Shadow.SetActive(true);
    }

    /// <summary>
    /// The camera stays on while the background is still showing.
    /// </summary>
    public void CloseModelView()
    {
        StopStatMasteryEffect();
        ResetModel();

        enabled = false;

        if (ModeBG.cachedGameObject.activeSelf == false)
        {
            modelCamera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The counterpart of CloseModelView: the camera turns off only when no active model remains.
    /// </summary>
    public void CloseBackground()
    {
        ResetBG();

        if (Model == null || Model.activeSelf == false)
        {
            modelCamera.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The shadow is hidden and kept under this controller. A non-pooled model is destroyed at
    /// once, while a pooled one is only dropped here and returned to the pool by ReturnResource.
    /// </summary>
    private void ResetModel()
    {
        if (Shadow != null)
        {
            Shadow.SetActive(false);
            Shadow.transform.parent = transform;
        }

        if (Model != null)
        {
            if (bUseMeshPool == false)
            {
                NGUITools.DestroyImmediate(Model);
            }

            Model = null;
            TrModel = null;
        }

        // Always reset, so the next AttachModel never takes the same-index shortcut.
        SelectedResIndex = 0;

        // Animation state is cleared so the next model starts with its own list and no leftover
        // callback.
        Animation_delegate = null;
        AnimationNames.Clear();
        PlayAnimIndex = 0;
        UnitAnim = null;
        bLobbyIdle = false;

        ReturnResource();
    }

    private void ReturnResource()
    {
        // When bUseMeshPool is false nothing is returned and the fields are only cleared.
        if (rcWhenCreated != null && bUseMeshPool)
        {
            if (ModelWhenCreated != null)
            {
                ResourceManager.instance.ReturnMesh(rcWhenCreated, ModelWhenCreated);
            }

            if (MtrlWhenCreated != null)
            {
                ResourceManager.instance.ReturnMtrl(rcWhenCreated, MtrlWhenCreated);
            }
        }
        
        rcWhenCreated = null;
        ModelWhenCreated = null;
        MtrlWhenCreated = null;
    }


    // 월드보스 
    public void Attach_DragModel(int ResIndex, UnityEngine.Camera uiCamera, Transform Viewport_TL, Transform Viewport_BR)
    {
        // The viewport draws the drag camera inside the rectangle between the two UI transforms as
        // seen by uiCamera; the boss goes on the centre slot.
        enabled = true;
        DragCamera.SetActive(true);

        DragCameraViewPort.sourceCamera = uiCamera;
        DragCameraViewPort.topLeft = Viewport_TL;
        DragCameraViewPort.bottomRight = Viewport_BR;

        ResetBG();
        ResetModel();

        bUseMeshPool = true;
        OldBossRes = ResourceManager.instance.GetResCreature(ResIndex);

        ResourceManager.instance.Create3DModel(OldBossRes, out OldBossModel, out OldBossMtrl, true);
        SetModel(OldBossRes, OldBossModel, OldBossMtrl, Anchor_Mover[1], Vector3.zero);
    }

    public void Attach_PersonalRaidBossModel(int ResIndex, UnityEngine.Camera uiCamera, Transform Viewport_TL, Transform Viewport_BR, bool usePool = false)
    {
        enabled = true;

        // The flag is set before the previous boss is released, so that release also follows this
        // call's usePool.
        bUseMeshPool = usePool;

        DragCamera.SetActive(true);

        DragCameraViewPort.sourceCamera = uiCamera;
        DragCameraViewPort.topLeft = Viewport_TL;
        DragCameraViewPort.bottomRight = Viewport_BR;

        if(bUseMeshPool)
        {
            ReturnBossResource(OldBossModel, OldBossMtrl, OldBossRes);
        }
        else
        {
            _DestroyModel(OldBossModel, OldBossMtrl);
        } 

        OldBossRes = ResourceManager.instance.GetResCreature(ResIndex);
        ResourceManager.instance.Create3DModel(OldBossRes, out OldBossModel, out OldBossMtrl, bUseMeshPool);
        SetModel(OldBossRes, OldBossModel, OldBossMtrl, Anchor_Mover[1], Vector3.zero);
    }

    /// <summary>
    /// Ignored unless the carousel is open. Builds the next boss on slot 2 and springs DragCamera
    /// to that slot's world x, with y and z held at 0.
    /// </summary>
    public void DragModel_MoveNext(int ResIndex, SpringPosition.OnFinished FinishedCallback = null)
    {
        if (DragCamera.activeSelf == false)
            return;

        IsMovingSpring = true;

        NewBossRes = ResourceManager.instance.GetResCreature(ResIndex);
        ResourceManager.instance.Create3DModel(NewBossRes, out NewBossModel, out NewBossMtrl, true);
        SetModel(NewBossRes, NewBossModel, NewBossMtrl, Anchor_Mover[2], Vector3.zero);

        Vector3 targetpos = Anchor_Mover[2].position;
        targetpos.y = 0f;
        targetpos.z = 0f;

        // The spring is created on the first move and re-targeted on later ones. onFinished is
        // reassigned with =, so a callback from an earlier move is dropped before the new one is
        // added.
        if (BossSpring == null)
        {
            BossSpring = SpringPosition.Begin(DragCamera, targetpos, 10.0f);
            BossSpring.strength = 10f;
            BossSpring.worldSpace = true;
            BossSpring.onFinished = OnFinished_MoveNext;

            if (FinishedCallback != null)
                BossSpring.onFinished += FinishedCallback;
        }
        else
        {
            BossSpring.onFinished = OnFinished_MoveNext;

            if (FinishedCallback != null)
                BossSpring.onFinished += FinishedCallback;

            BossSpring.target = targetpos;
            BossSpring.enabled = true;
        }
    }

    /// <summary>
    /// With slot local x values of -600, 0 and 600, slot 0 moves to 1200 and the rotation leaves
    /// the array at 0, 600 and 1200, so index 1 is again the shown boss.
    /// </summary>
    void OnFinished_MoveNext()
    {
        IsMovingSpring = false;

        // Released according to the current bUseMeshPool value.
        ReturnBossResource(OldBossModel, OldBossMtrl, OldBossRes);

        Vector3 vPos = Anchor_Mover[2].localPosition;
        vPos.x = vPos.x + 600f;
        Anchor_Mover[0].localPosition = vPos;

        Transform trDummy = Anchor_Mover[0];
        Anchor_Mover[0] = Anchor_Mover[1];
        Anchor_Mover[1] = Anchor_Mover[2];
        Anchor_Mover[2] = trDummy;

        OldBossModel = NewBossModel;
        OldBossMtrl = NewBossMtrl;
        OldBossRes = NewBossRes;

        NewBossModel = null;
        NewBossMtrl = null;
        NewBossRes = null;
    }

    /// <summary>
    /// Mirror of DragModel_MoveNext: the incoming boss is built on slot 0, to the left.
    /// </summary>
    public void DragModel_MovePrev(int ResIndex, SpringPosition.OnFinished FinishedCallback = null)
    {
        if (DragCamera.activeSelf == false)
            return;

        IsMovingSpring = true;

        NewBossRes = ResourceManager.instance.GetResCreature(ResIndex);
        ResourceManager.instance.Create3DModel(NewBossRes, out NewBossModel, out NewBossMtrl, true);
        SetModel(NewBossRes, NewBossModel, NewBossMtrl, Anchor_Mover[0], Vector3.zero);

        Vector3 targetpos = Anchor_Mover[0].position;
        targetpos.y = 0f;
        targetpos.z = 0f;

        if (BossSpring == null)
        {
            BossSpring = SpringPosition.Begin(DragCamera, targetpos, 10.0f);
            BossSpring.strength = 10f;
            BossSpring.worldSpace = true;
            BossSpring.onFinished = OnFinished_MovePrev;

            if (FinishedCallback != null)
                BossSpring.onFinished += FinishedCallback;
        }
        else
        {
            BossSpring.onFinished = OnFinished_MovePrev;

            if (FinishedCallback != null)
                BossSpring.onFinished += FinishedCallback;

            BossSpring.target = targetpos;
            BossSpring.enabled = true;
        }
    }

    /// <summary>
    /// With slots at -600, 0 and 600, slot 2 moves to -1200 and the array becomes -1200, -600 and
    /// 0.
    /// </summary>
    void OnFinished_MovePrev()
    {
        IsMovingSpring = false;

        ReturnBossResource(OldBossModel, OldBossMtrl, OldBossRes);

        Vector3 vPos = Anchor_Mover[0].localPosition;
        vPos.x = vPos.x - 600f;
        Anchor_Mover[2].localPosition = vPos;

        Transform trDummy = Anchor_Mover[2];
        Anchor_Mover[2] = Anchor_Mover[1];
        Anchor_Mover[1] = Anchor_Mover[0];
        Anchor_Mover[0] = trDummy;

        OldBossModel = NewBossModel;
        OldBossMtrl = NewBossMtrl;
        OldBossRes = NewBossRes;

        NewBossModel = null;
        NewBossMtrl = null;
        NewBossRes = null;
    }

    private void ReturnBossResource(GameObject md, Material mt, ResCreature rc)
    {
        // Pooled boss models go back to the pool; the others are destroyed.
        if (rc != null && bUseMeshPool)
        {
            if (md != null)
            {
                ResourceManager.instance.ReturnMesh(rc, md);
            }

            if (mt != null)
            {
                ResourceManager.instance.ReturnMtrl(rc, mt);
            }
        }
        else
        {
            _DestroyModel(md, mt);
        }
    }

    /// <summary>
    /// Both bosses are released according to bUseMeshPool, and all six carousel fields are cleared
    /// for the next open.
    /// </summary>
    public void CloseDragModel()
    {
        DragCameraViewPort.sourceCamera = null;
        DragCameraViewPort.topLeft = null;
        DragCameraViewPort.bottomRight = null;

        DragCameraViewPort.gameObject.SetActive(false);

        ReturnBossResource(OldBossModel, OldBossMtrl, OldBossRes);
        ReturnBossResource(NewBossModel, NewBossMtrl, NewBossRes);

        OldBossModel = null;
        OldBossMtrl = null;
        OldBossRes = null;

        NewBossModel = null;
        NewBossMtrl = null;
        NewBossRes = null;

        DragCamera.SetActive(false);
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, unlike the DestroyImmediate used in ResetModel.
    /// </summary>
    private void _DestroyModel(GameObject model, Material mat)
    {
        if (null != model)
            Destroy(model);

        if (null != mat)
            Destroy(mat);
    }

    /// <summary>
    /// Destroys both bosses whatever bUseMeshPool holds.
    /// </summary>
    public void ClosePersonalRaidBossModel()
    {
        DragCameraViewPort.sourceCamera = null;
        DragCameraViewPort.topLeft = null;
        DragCameraViewPort.bottomRight = null;

        DragCameraViewPort.gameObject.SetActive(false);

        _DestroyModel(OldBossModel, OldBossMtrl);
        _DestroyModel(NewBossModel, NewBossMtrl);

        OldBossModel = null;
        OldBossMtrl = null;
        OldBossRes = null;

        NewBossModel = null;
        NewBossMtrl = null;
        NewBossRes = null;

        DragCamera.SetActive(false);
    }    

    public void SetBG(eBGKind eKind)
    {
        // MAX and anything above it leave the background unchanged.
        if (eKind >= eBGKind.MAX)
        {
            return;
        }

        ModeBG.spriteName = strBGNames[(int)eKind];

        // 캐릭터 특수 배경의 경우 캐릭터 위치와 함께 생각한다.
        // 특히, 좌로 이동할 때 배경이 튀지 않도록 처리해야 함.
        if (eKind == eBGKind.HeroMngNew)
        {
            Vector3 vOld = ModeBG.transform.position;
            // Projects the hero anchor to screen space and back at depth 7, so the background
            // lines up with the model's screen x while its height stays fixed.
            Vector3 pos = modelCamera.WorldToScreenPoint(Anchor_HeroMng.position);
            pos.z = 7f;
            pos = modelCamera.ScreenToWorldPoint(pos);
            pos.y = vOld.y;  // 세로는 건들지 않는다.
            ModeBG.transform.position = pos;
        }
        // 그외 배경의 경우, 무조건 center에 놔둔다
        else
        {
            ModeBG.transform.position = new Vector3(0f, 0f, 7f);
        }

        if (ModeBG.cachedGameObject.activeSelf == false)
        {
            ModeBG.cachedGameObject.SetActive(true);
        }

        // Turns the camera on so the background shows even when no model is attached.
        if( modelCamera.gameObject.activeSelf == false )
        {
            modelCamera.gameObject.SetActive(true);
        }
    }

    public void ResetBG()
    {
        if (ModeBG.cachedGameObject.activeSelf == true)
        {
            ModeBG.cachedGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns false with no camera or when touch is off; otherwise it casts a ray from the pointer
    /// against the SelectUnit layer mask only.
    /// </summary>
    private bool IsClickedUnit()
    {
        if (modelCamera == null)
        {
            return false;
        }

        if (!bUseTouchDown)
        {
            return false;
        }

        // raycast로 clickable한 unit인지 확인
        int mask = Utility.Game.GetCustomLayerMask(Utility.Game.ECustomLayer.SelectUnit);

        Ray ray = modelCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, mask))
            return true;

        return false;
    }

    void Update()
    {
        // Input is only handled while a model is attached.
        if (Model == null || TrModel == null)
        {
            return;
        }

        if (Input.GetButtonUp(PlayerController.strFire1))
        {
            if (bTouchDown)
            {
                // A press on the model counts as a tap when rotation moved under 10 degrees; for
                // example, SavedRot.y 90 and now 95 plays the next animation, while 130 does not.
                // With rotation off, every release after a hit is a tap.
                if (Mathf.Abs(SavedRot.y - TrModel.localEulerAngles.y) < 10f)
                {
                    PlayModelAnimation();
                }
            }

            bTouchDown = false;
        }
        else if (Input.GetButtonDown(PlayerController.strFire1) && Utility.Game.IsHitUI() == false)
        {
            if (IsClickedUnit())
            {
                bTouchDown = true;
                vTouchDownPos = Input.mousePosition;
                SavedRot = TrModel.localEulerAngles;
            }
        }

        if (bTouchDown && bUseRotation)
        {
            Vector3 vDist = Input.mousePosition - vTouchDownPos;

            // A full screen-width drag maps to 1280 degrees. For example, on a 1920-wide screen a
            // 480-pixel drag right gives 320, so SavedRot.y 0 becomes -320, which faces the same
            // way as 40. Only y is kept.
            vDist.x = vDist.x / Screen.width;
            vDist.x = vDist.x * 1280;

            Vector3 rot = Vector3.zero;
            rot.y = SavedRot.y - vDist.x;

            TrModel.localEulerAngles = rot;
        }
    }

    void InitAnimations(GameObject MeshObject, bool bPlayMainAnim)
    {
        // An empty list returns early and leaves UnitAnim null, so the play methods then do
        // nothing.
        Utility.Game.GetUnitMainAniNameList(MeshObject, ref AnimationNames);

        if (AnimationNames.Count <= 0)
        {
            return;
        }

        MixAnimations();

        UnitAnim = MeshObject.GetComponent<Animation>();
        // AlwaysAnimate keeps the clips playing even when the renderer is not visible.
        UnitAnim.cullingType = AnimationCullingType.AlwaysAnimate;
        bLobbyIdle = UnitAnim["LobbyIdle"] != null ? true : false;

        if (bPlayMainAnim)
        {
            PlayModelAnimation();
        }
        else if (bLobbyIdle)
        {
            UnitAnim.Play("LobbyIdle");
        }
    }

    /// <summary>
    /// Crossfades to the next shuffled name over 0.2 seconds and queues the idle to follow once it
    /// ends. With three names, the call after the third reshuffles and restarts at index 0.
    /// </summary>
    void PlayModelAnimation()
    {
        if (UnitAnim == null)
        {
            return;
        }

        if (AnimationNames.Count <= 0)
        {
            return;
        }

        if (AnimationNames.Count <= PlayAnimIndex)
        {
            MixAnimations();
        }

        UnitAnim.CrossFade(AnimationNames[PlayAnimIndex++], 0.2f);
        UnitAnim.CrossFadeQueued(bLobbyIdle ? "LobbyIdle" : "Idle", 0.2f, QueueMode.CompleteOthers);

        if (rcWhenCreated != null && TrModel != null)
        {
            // For these character types the model tweens back to face front over 0.25 seconds: a y
            // below 180 goes to 0 and otherwise to 360, for example 100 turns to 0 and 300 turns
            // on to 360.
            if (rcWhenCreated.Type == ResCreature.eType.EXPCharacter ||
                rcWhenCreated.Type == ResCreature.eType.EvolutionCharacter ||
                rcWhenCreated.Type == ResCreature.eType.TranscendCharacter)
            {
                Vector3 vTo = vRotRight;
                if (TrModel.localEulerAngles.y < 180f)
                {
                    vTo = Vector3.zero;
                }
                SimpleTweenRotation.Begin(TrModel.gameObject, vTo, 0.25f, UITweener.Style.Once);
            }
        }

        if (Animation_delegate != null)
        {
            Animation_delegate();
        }
    }

    /// <summary>
    /// Reshuffles the list in place and restarts the playlist from its first entry.
    /// </summary>
    void MixAnimations()
    {
        Utility.Game.ListRandomShuffle(AnimationNames);
        PlayAnimIndex = 0;
    }

    /// <summary>
    /// Plays the clip at once, mapping a "LobbyIdle" request to "Idle" when the model has no
    /// LobbyIdle clip, then queues the matching idle after it.
    /// </summary>
    public void ForcePlayAnimation(string AnimName)
    {
        if (UnitAnim == null)
        {
            return;
        }

        if (!bLobbyIdle && AnimName == "LobbyIdle")
        {
            UnitAnim.PlayQueued("Idle", QueueMode.PlayNow);
        }
        else
        {
            UnitAnim.PlayQueued(AnimName, QueueMode.PlayNow);
        }
        UnitAnim.CrossFadeQueued(bLobbyIdle ? "LobbyIdle" : "Idle", 0.2f, QueueMode.CompleteOthers);

        if (Animation_delegate != null)
        {
            Animation_delegate();
        }
    }

    /// <summary>
    /// Returns 0 when no animation is set up or the clip is missing, so 0 is the result for either
    /// case.
    /// </summary>
    public float GetAnimationTime(string AniName)
    {
        if (UnitAnim == null)
        {
            return 0f;
        }

        AnimationClip clip = UnitAnim.GetClip(AniName);

        if (clip != null)
        {
            return clip.length;
        }
        else
        {
            return 0f;
        }
    }

    /// <summary>
    /// Activates the object and restarts its particle system from time 0.
    /// </summary>
    private void _PlayStatMasteryEffect(GameObject obj)
    {
        if (null == obj)
            return;

        obj.SetActive(true);
        ParticleSystem pSystem = obj.GetComponent<ParticleSystem>();
        if (null != pSystem)
        {
            pSystem.time = 0.0f;
            pSystem.Play();
        }
    }

    /// <summary>
    /// The particle system is stopped only if playing, and the object is hidden either way.
    /// </summary>
    private void _StopStatMasteryEffect(GameObject obj)
    {
        if (null == obj)
            return;

        ParticleSystem pSystem = obj.GetComponent<ParticleSystem>();
        if (null != pSystem && pSystem.isPlaying == true)
            pSystem.Stop();

        obj.SetActive(false);
    }

    public void PlayStatMasteryOverflowEffect()
    {
        _PlayStatMasteryEffect(statMasteryOverflowEffect);
    }

    public void PlayStatMasteryEffect()
    {
        _PlayStatMasteryEffect(statMasteryEffect);
    }

    /// <summary>
    /// Stops both effects; CloseModelView calls this before resetting the model.
    /// </summary>
    public void StopStatMasteryEffect()
    {
        _StopStatMasteryEffect(statMasteryEffect);
        _StopStatMasteryEffect(statMasteryOverflowEffect);
    }
  
}
