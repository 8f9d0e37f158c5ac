/*
 * Builds and runs one battle unit. Create loads creature data, a 3D model, a box collider, the
 * spawn position, an AIController and an optional ultimate skill. It then sets HP to the maximum
 * and deactivates the object, so Spawn(true) must follow before the unit appears or Update runs.
 * Each frame, Update regenerates mana and fires the ultimate skill when it is automatic.
 * TakeDamage lowers HP and calls Died at zero, which puts the AI in Wait and notifies the
 * GameController; Revive brings the unit back. Maximum HP, maximum mana, mana regeneration and the
 * ghost flag come from the ICalculateGame instance, not from fields.
 */
using System.Collections.Generic;
using UnityEngine;
using NetMessage;
using CodeStage.AntiCheat.ObscuredTypes;

public delegate bool SetCrowdControl_Delegate(Unit Victim, Skill sk, float fTime);
public delegate void TakeDebuff_Delegate(Unit Victim, Skill sk);
public delegate void TransformResource_Delegate(Unit Target, Unit Operator, Skill sk);
public delegate void UnitDelegate(Unit ut);

/// <summary>
/// A hero or monster in battle: its stats come from the calculator, its moves from its AIController.
/// </summary>
public class Unit : MonoBehaviour
{
	/// <summary>Shader property ids of the unit materials.</summary>
	public static class ShaderPropertyString
	{
		/// <summary>
		/// Property ids are computed once here, so material calls don't hash the name each time.
		/// </summary>
		public static readonly int _Color = Shader.PropertyToID("_Color");
		public static readonly int _ConstellationColor = Shader.PropertyToID("_ConstellationColor");
		public static readonly int _Amount = Shader.PropertyToID("_Amount");
	}

	public GameController gc;
	public HeroInfo heroInfo;
	public ResCreature res_Creature;
	public SpawnDataNonEncrypt spawnData;
	public int area { get; set; }
	public GameObject model;
	public GameObject thisGameObject;
	public Transform tr;
	public Transform tr_Bip001;
	public Transform tr_Root;
	public AIController aiController;
	public List<Skill> Skills = new List<Skill>();
	public Skill UltimateSkill { get; set; }
	public List<Buff> Buffer = new List<Buff>();
	public TakeDamage_Delegate delegate_TakeDamage;
	public int iKillCount;
	public int iDiedCount;
	public bool isDied;
	public bool isSpawn;
	public bool isSummon;
	public bool isDetecting;
	public bool isHidden;
	public bool isImpossibleTargeting;
	public bool isIceMan;
	public bool canTouchType = true;
	public float fHeight = 2f;
	/// <summary>
	/// SetHP and SetMana clamp to the range 0 to the maximum; Died also writes 0 to dHP directly.
	/// fMana starts at 0.
	/// </summary>
	int iTeamIndex;
	double dHP;
	float fMana;

	/// <summary>
	/// Read from the calculator on every access rather than stored here.
	/// </summary>
	public bool isGhost { get { return Calc.GetGhost(this); } }
	public virtual bool isFakeMine { get { return false; } }
	/// <summary>
	/// A range of 3 or less counts as melee: range 3 is melee, range 3.5 is not.
	/// </summary>
	public bool isMeleeType { get { return res_Creature.Range <= 3f; } }
	/// <summary>
	/// Fetched on every use, so each call gets whatever calculator the manager returns at that
	/// moment.
	/// </summary>
	static ICalculateGame Calc { get { return CalculateGameManager.instance.GetCalculateGame(); } }

	/// <summary>
	/// Copies the four spawn fields into a SpawnDataNonEncrypt and forwards it to the other
	/// overload.
	/// </summary>
	public void Create(GameController gc, HeroInfo info, int team, SpawnData sd)
	{
		SpawnDataNonEncrypt sdn = new SpawnDataNonEncrypt();
		sdn.AreaIndex = sd.AreaIndex;
		sdn.Wave = sd.Wave;
		sdn.SpawnTime = sd.SpawnTime;
		sdn.SpawnPointIndex = sd.SpawnPointIndex;
		Create(gc, info, team, sdn);
	}

	/// <summary>Builds the unit at its spawn point, hidden until Spawn; full HP, no mana, AI waiting.</summary>
	public void Create(GameController gc, HeroInfo info, int team, SpawnDataNonEncrypt sd)
	{
		this.gc = gc;
		heroInfo = info;
		iTeamIndex = team;
		area = sd.AreaIndex;
		thisGameObject = gameObject;
		// tr and tr_Root both point at the root transform.
		tr = tr_Root = transform;
		// res_Creature must be set before Create3DModel and the ultimate skill lookup, which both
		// read it.
		res_Creature = Singleton<ResourceManager>.instance.GetResCreature(info.heroIndex);
		Material mt;
		Singleton<ResourceManager>.instance.Create3DModel(res_Creature, out model, out mt, false);
		model.transform.SetParent(tr, false);
		// The collider is 1 by fHeight by 1, and its center is raised by half the height so its
		// bottom sits at the feet; with fHeight 2 the center is at y 1.
		BoxCollider col = thisGameObject.AddComponent<BoxCollider>();
		col.size = new Vector3(1f, fHeight, 1f);
		col.center = new Vector3(0f, fHeight * 0.5f, 0f);
		thisGameObject.layer = Utility.Game.GetLayer(Utility.Game.ECustomLayer.SelectUnit);
		// ChangeSpawnPoint asks gc for the spawn point, so this.gc has to be set first.
		ChangeSpawnPoint(sd);
		aiController = thisGameObject.AddComponent<AIController>();
		aiController.Init(this);
		// A value of 0 or less means the creature has no ultimate skill.
		if (res_Creature.UltimateSkill > 0)
		{
			ResSkill rs = Singleton<ResourceManager>.instance.GetResSkill(res_Creature.UltimateSkill);
			GameObject go = new GameObject(Utility.Game.AppendString(Skill.name, rs.Index.ToString()));
			go.transform.SetParent(tr, false);
			// The Skill component type is resolved at runtime from the ClassName string in the
			// skill data.
			UltimateSkill = go.AddComponent(System.Type.GetType(rs.ClassName)) as Skill;
			UltimateSkill.Init(rs, Skill.ESkillType.Ultimate, string.Empty, this, gc, 1f);
			// Automatic use is switched on for every team except team 0.
			UltimateSkill.SetAutoAI(team != 0);
			Skills.Add(UltimateSkill);
		}
		// HP starts at the calculated maximum.
		dHP = GetMaxHP();
		isSpawn = false;
		// The unit stays inactive, and Update does not run, until Spawn(true) is called.
		thisGameObject.SetActive(false);
	}

	/// <summary>Moves the unit to the spawn point of sd.</summary>
	public void ChangeSpawnPoint(SpawnDataNonEncrypt sd)
	{
		spawnData = sd;
		SpawnPoint sp = gc.GetSpawnPoint(sd.SpawnPointIndex);
		// If no spawn point matches the index, the position stays where it was.
		if (sp != null)
			tr.position = sp.transform.position;
	}

	/// <summary>false: made but kept off the field.</summary>
	public void Spawn(bool visible)
	{
		// isSpawn always matches whether the object is active.
		isSpawn = visible;
		thisGameObject.SetActive(visible);
	}

	void Update()
	{
		// Dead units gain no mana and never cast.
		if (isDied)
			return;
		float fMax = GetMaxMana();
		if (fMana < fMax)
			SetMana(fMana + Calc.GetManaRegen(this) * gc.GetManaRegenRate() * Time.deltaTime);
		// The ultimate fires on its own as soon as it is usable and set to auto.
		if (UltimateSkill != null && UltimateSkill.IsUsable() && UltimateSkill.IsAuto())
			UltimateSkill.Action();
	}

	public int GetTeamIndex()
	{
		return iTeamIndex;
	}

	/// <summary>
	/// Returns the same stored value as GetTeamIndex.
	/// </summary>
	public int GetRealTeamIndex()
	{
		return iTeamIndex;
	}

	public double GetMaxHP() { return Calc.GetMaxHP(this); }
	public double GetHP() { return dHP; }
	/// <summary>
	/// Clamps to the range 0 to max: with max 100, SetHP(150) stores 100 and SetHP(-5) stores 0.
	/// </summary>
	public void SetHP(double d) { dHP = System.Math.Max(0d, System.Math.Min(d, GetMaxHP())); }
	public float GetMaxMana() { return Calc.GetMaxMana(this); }
	public float GetMana() { return fMana; }
	public void SetMana(float f) { fMana = Mathf.Clamp(f, 0f, GetMaxMana()); }

	/// <summary>The summed value of the active buffs on stat.</summary>
	public float GetBuffValue(Buff.eStat stat)
	{
		// Only active buffs on the given stat are added; with none, the result is 0.
		float f = 0f;
		for (int i = 0; i < Buffer.Count; ++i)
			if (Buffer[i].bActive && Buffer[i].stat == stat)
				f += Buffer[i].fValue;
		return f;
	}

	/// <summary>Damage the calculator has worked out; the hit is reported, a kill counted for the attacker.</summary>
	public virtual void TakeDamage(Unit Attacker, float fDamage, bool bCrit, bool bEvasion, Skill sk, float fOrigDamage)
	{
		// A dead unit ignores further hits, and no callback fires.
		if (isDied)
			return;
		// An evaded hit leaves HP unchanged but is still reported below.
		if (!bEvasion)
			SetHP(dHP - fDamage);
		// The isDied check above means a second lethal hit cannot credit another kill.
		if (dHP <= 0)
		{
			if (Attacker != null)
				++Attacker.iKillCount;
			Died();
		}
		if (delegate_TakeDamage != null)
			delegate_TakeDamage(Attacker, this, bEvasion ? 0f : fDamage, bCrit, bEvasion, false, sk, fOrigDamage);
	}

	public void Died()
	{
		// This guard limits iDiedCount and the GameController notice to one per death.
		if (isDied)
			return;
		isDied = true;
		++iDiedCount;
		dHP = 0;
		aiController.ChangeState(AIController.State.Wait);
		gc.OnUnitDied(this);
	}

	public void Revive(Skill sk, float fHpRate)
	{
		// Only a dead unit can revive.
		if (!isDied)
			return;
		isDied = false;
		// HP becomes max times rate: max 1000 and rate 0.3 give 300, and SetHP caps any rate above
		// 1 at the maximum.
		SetHP(GetMaxHP() * fHpRate);
		aiController.ChangeState(AIController.State.FindTarget);
	}

	public bool IsCanControl()
	{
		// A unit can be controlled only while it is alive, spawned, and the battle has begun.
		return !isDied && isSpawn && gc.battleState == GameController.BattleState.BattleBegin;
	}

	public void HuntTarget(Unit target, bool bForce)
	{
		aiController.Hunt(target, bForce);
	}

	public void MoveTo(Vector3 pos, bool bForce)
	{
		aiController.MoveTo(pos, bForce);
	}

	public void ChangeAIState(AIController.State s, bool bForce)
	{
		aiController.ChangeState(s);
	}

	public AIController.State GetAIState()
	{
		return aiController.state;
	}

	/// <summary>A unit brought onto the field mid-battle goes looking for a target.</summary>
	public void CheckPenetrateAndMove()
	{
		aiController.ChangeState(AIController.State.FindTarget);
	}

	public Vector3 GetFeetPosition() { return tr.position; }
	/// <summary>
	/// The center is half the height above the feet, so with fHeight 2 it is 1 unit up.
	/// </summary>
	public Vector3 GetCenterPosition() { return tr.position + Vector3.up * (fHeight * 0.5f); }
	public float GetHeight() { return fHeight; }
}
