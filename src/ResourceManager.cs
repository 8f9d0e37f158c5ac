using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// The game tables (Resources/*.json, one array of rows each) and the loads of prefabs from the asset bundles.
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
	public static class StringKeys
	{
		public static string ext = ".prefab";
	}

	static readonly JsonSerializerOptions s_JsonOptions = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };

	Dictionary<int, ResMap> DicMap = new Dictionary<int, ResMap>();
	Dictionary<int, string> DicLoadingImage = new Dictionary<int, string>();
	Dictionary<ResLockContents.eContents, ResLockContents> DicLockContents = new Dictionary<ResLockContents.eContents, ResLockContents>();
	Dictionary<int, ResCreature> DicCreature = new Dictionary<int, ResCreature>();
	Dictionary<int, ResItem> DicItem = new Dictionary<int, ResItem>();
	Dictionary<int, ResSpellOption> DicSpellOption = new Dictionary<int, ResSpellOption>();

	public override void Init()
	{
		foreach (ResMap rm in LoadTable<ResMap>("Map"))
			DicMap[rm.index] = rm;
		foreach (ResLoadingImage ri in LoadTable<ResLoadingImage>("LoadingImage"))
			DicLoadingImage[ri.index] = ri.SpriteName;
		foreach (ResLockContents rl in LoadTable<ResLockContents>("LockContents"))
			DicLockContents[rl.Contents] = rl;
		foreach (ResCreature rc in LoadTable<ResCreature>("Creature"))
			DicCreature[rc.index] = rc;
		foreach (ResItem ri in LoadTable<ResItem>("Item"))
			DicItem[ri.index] = ri;
		foreach (ResSpellOption rs in LoadTable<ResSpellOption>("SpellOption"))
			DicSpellOption[rs.index] = rs;
	}

	/// <summary>The rows of Resources/name.json; none when the table is missing.</summary>
	public static List<T> LoadTable<T>(string name)
	{
		TextAsset text = Resources.Load<TextAsset>(name);
		if (text == null)
			return new List<T>();
		return JsonSerializer.Deserialize<List<T>>(text.text, s_JsonOptions);
	}

	/// <summary>The asset of that name from the bundle; bundles are not separate here, so every bundle holds every asset.</summary>
	public static T LoadData<T>(string bundleName, string assetName, string ext = null, bool bUnloadBundle = false) where T : Object
	{
		return Resources.Load(assetName, typeof(T)) as T;
	}

	public ResMap GetResMap(int index)
	{
		ResMap rm;
		return DicMap.TryGetValue(index, out rm) ? rm : null;
	}

	/// <summary>The sprite name of a loading image (LoadingController.Hero_Loading_Page for the hero page); empty when unknown.</summary>
	public string GetLoadingImage(int index)
	{
		string name;
		return DicLoadingImage.TryGetValue(index, out name) ? name : string.Empty;
	}

	/// <summary>Contents with no row are open; a force-locked one never is; others open at their account level.</summary>
	public bool CheckContentsUnlock(ResLockContents.eContents type)
	{
		ResLockContents rl;
		if (!DicLockContents.TryGetValue(type, out rl))
			return true;
		if (rl.bForceLock)
			return false;
		return Singleton<AccountInfo>.instance.account.Level >= rl.iOpenLevel;
	}

	public ResCreature GetResCreature(int index)
	{
		ResCreature rc;
		return DicCreature.TryGetValue(index, out rc) ? rc : null;
	}

	/// <summary>Makes the creature's model; with bUsePool a free model of the pool is taken or a new one is added to it.</summary>
	public void Create3DModel(ResCreature rc, out GameObject go, out Material mt, bool bUsePool)
	{
		if (bUsePool)
			go = MeshPool.instance.Get(rc.ModelName);
		else
			go = (GameObject)Instantiate(LoadData<Object>(string.Empty, rc.ModelName, StringKeys.ext, false));
		Renderer ren = go.GetComponentInChildren<Renderer>(true);
		mt = ren != null ? ren.sharedMaterial : null;
	}

	/// <summary>A model that is no creature row, from its prefab and material paths.</summary>
	public void Create3DModel(string strModelPath, string strMtrlPath, out GameObject go, out Material mt, bool bUsePool)
	{
		go = bUsePool ? MeshPool.instance.Get(strModelPath) : (GameObject)Instantiate(LoadData<Object>(string.Empty, strModelPath, StringKeys.ext));
		mt = LoadData<Material>(string.Empty, strMtrlPath, string.Empty);
	}

	public void ReturnMesh(ResCreature rc, GameObject go)
	{
		MeshPool.instance.Return(go);
	}

	/// <summary>A creature's material is its model's own: it goes back to the pool with the model.</summary>
	public void ReturnMtrl(ResCreature rc, Material mt)
	{
	}

	public static void SetMaterial(GameObject go, Material mt)
	{
		if (mt == null)
			return;
		foreach (Renderer ren in go.GetComponentsInChildren<Renderer>(true))
			ren.sharedMaterial = mt;
	}

	Dictionary<int, ResSkill> DicSkill;

	/// <summary>Null for an unknown skill.</summary>
	public ResSkill GetResSkill(int index)
	{
		if (DicSkill == null)
		{
			DicSkill = new Dictionary<int, ResSkill>();
			foreach (ResSkill rs in LoadTable<ResSkill>("Skill"))
				DicSkill[rs.Index] = rs;
		}
		ResSkill r;
		return DicSkill.TryGetValue(index, out r) ? r : null;
	}

	/// <summary>The battle screen of the modes without one of their own; it carries UIBattleMain.</summary>
	public Object GetBattleRootPrefab()
	{
		return LoadData<UIBattleMain>(AssetBundleNames.Battle, "BattleRoot").gameObject;
	}

	/// <summary>The arena's battle screen; it carries UIBattleMain_Arena.</summary>
	public Object GetBattleRoot_ArenaPrefab()
	{
		return LoadData<UIBattleMain_Arena>(AssetBundleNames.Battle, "BattleRoot_Arena").gameObject;
	}

	/// <summary>The winners cup's battle screen; it carries UIBattleMain_ArenaCup.</summary>
	public Object GetBattleRoot_ArenaCupPrefab()
	{
		return LoadData<UIBattleMain_ArenaCup>(AssetBundleNames.Battle, "BattleRoot_ArenaCup").gameObject;
	}

	/// <summary>The prefab of effect index idx (FX_idx); it carries Effect.</summary>
	public Object GetEffectPrefab(int idx)
	{
		Effect eff = LoadData<Effect>(AssetBundleNames.Effect, "FX_" + idx, StringKeys.ext);
		return eff != null ? eff.gameObject : null;
	}

	class ResLoadingImage
	{
		public int index;
		public string SpriteName;
	}

	Dictionary<int, ResMessagePack> DicMessagePack = Index<ResMessagePack>("MessagePack", r => r.index);
	Dictionary<int, ResMissionGroup> DicMissionGroup = Index<ResMissionGroup>("MissionGroup", r => r.index);
	Dictionary<int, ResMission> DicMission = IndexMissions();
	Dictionary<int, ResAccountLevel> DicAccountLevel = Index<ResAccountLevel>("AccountLevel", r => r.level);

	static Dictionary<int, T> Index<T>(string table, System.Func<T, int> key)
	{
		Dictionary<int, T> dic = new Dictionary<int, T>();
		foreach (T row in LoadTable<T>(table))
			dic[key(row)] = row;
		return dic;
	}

	static Dictionary<int, ResMission> IndexMissions()
	{
		Dictionary<int, ResMission> dic = Index<ResMission>("Mission", r => r.mission_index);
		foreach (ResMission rm in dic.Values)
			foreach (ResMission other in dic.Values)
				if (other.group_index == rm.group_index && other.mission_index < rm.mission_index)
					++rm.calculatedOrderInGroup;
		return dic;
	}

	static T Find<T>(Dictionary<int, T> dic, int index) where T : class
	{
		T row;
		return dic.TryGetValue(index, out row) ? row : null;
	}

	public ResMessagePack GetResMessage(int index) { return Find(DicMessagePack, index); }
	public ResMissionGroup GetMissionGroup(int index) { return Find(DicMissionGroup, index); }
	public ResMission GetMission(int index) { return Find(DicMission, index); }
	public ResAccountLevel GetAccountLevel(int level) { return Find(DicAccountLevel, level); }

	/// <summary>A set's groups are shown one after another when its first group names a next one.</summary>
	public bool IsSequentialGroupInSet(ResMissionGroup first)
	{
		return first.next_mission_group_index > 0;
	}

	public ResItem GetResItem(int index)
	{
		ResItem ri;
		return DicItem.TryGetValue(index, out ri) ? ri : null;
	}

	/// <summary>Null when there is no such option (index 0: none).</summary>
	public ResSpellOption GetResSpellOption(int index)
	{
		ResSpellOption rs;
		return DicSpellOption.TryGetValue(index, out rs) ? rs : null;
	}

	public float fConstellResetDiscountValue;
	/// <summary>The story stage numbers that pay extra gold or exp.</summary>
	public int iGoldStage { get { return stageSetting.GoldStage; } }
	public int iExpStage { get { return stageSetting.ExpStage; } }
	List<ResConstellResetPrice> listConstellResetPrice = LoadTable<ResConstellResetPrice>("ConstellResetPrice");
	List<ResEventMap> listEventMap = LoadTable<ResEventMap>("EventMap");
	List<ResSetOption> listItemSet = LoadTable<ResSetOption>("SetOption");
	ResStageSetting stageSetting = StageSetting();

	static ResStageSetting StageSetting()
	{
		List<ResStageSetting> list = LoadTable<ResStageSetting>("StageSetting");
		return list.Count > 0 ? list[0] : new ResStageSetting();
	}

	/// <summary>Null when that reset count has no price.</summary>
	public ResConstellResetPrice GetConstellResetPriceInfo(int resetCount)
	{
		return listConstellResetPrice.Find(r => r.resetCount == resetCount);
	}

	public void AddConstellDiscountInfo(ResConstellResetPrice info)
	{
		listConstellResetPrice.Add(info);
	}

	public ResSetOption GetItemSet(int index)
	{
		return listItemSet.Find(r => r.index == index);
	}

	public ResGuildInfo GetResGuildInfo()
	{
		return stageSetting.Guild;
	}

	public bool IsContainEventMap(int eventID, int mapIndex)
	{
		return listEventMap.Exists(r => r.eventID == eventID && r.mapIndex == mapIndex);
	}

	/// <summary>Empty when the event has no such map.</summary>
	public string GetEventMapBossImage(int eventID, int mapIndex)
	{
		ResEventMap row = listEventMap.Find(r => r.eventID == eventID && r.mapIndex == mapIndex);
		return row != null ? row.BossImage : string.Empty;
	}

	/// <summary>The story stages of a continent and difficulty, by stage number.</summary>
	public List<ResMap> GetStoryMaps(int continent, ResMap.eDifficulty difficulty)
	{
		List<ResMap> list = new List<ResMap>();
		foreach (ResMap rm in DicMap.Values)
			if (rm.Mode == eBattleMode.STORY && rm.Continent == continent && rm.Difficulty == difficulty)
				list.Add(rm);
		list.Sort((a, b) => a.Stage.CompareTo(b.Stage));
		return list;
	}

	/// <summary>A continent's stage list: its story stages, then its big boss and event stages.</summary>
	public List<ResMap> GetContinentMaps(int continent, ResMap.eDifficulty difficulty)
	{
		List<ResMap> list = GetStoryMaps(continent, difficulty);
		foreach (ResMap rm in DicMap.Values)
			if ((rm.Mode == eBattleMode.BIGBOSS || rm.Mode == eBattleMode.EVENTMAP) && rm.Continent == continent)
				list.Add(rm);
		return list;
	}

	/// <summary>The number of continents that have story stages.</summary>
	public int GetContinentCount()
	{
		int iCount = 0;
		foreach (ResMap rm in DicMap.Values)
			if (rm.Mode == eBattleMode.STORY && rm.Continent > iCount)
				iCount = rm.Continent;
		return iCount;
	}

	class ResEventMap
	{
		public int eventID;
		public int mapIndex;
		public string BossImage;
	}

	class ResStageSetting
	{
		public int GoldStage;
		public int ExpStage;
		public ResGuildInfo Guild = new ResGuildInfo();
	}
}
