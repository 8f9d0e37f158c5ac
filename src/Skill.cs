using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit's skill.
/// </summary>
public class Skill : MonoBehaviour
{
	/// <summary>Lists of targets kept for reuse between skill uses; emptied on each load.</summary>
	public static class TargetElementPool
	{
		static Stack<List<Unit>> s_stackFree = new Stack<List<Unit>>();

		public static void Reset()
		{
			s_stackFree.Clear();
		}
	}

	public enum ESkillType { Hero, Ultimate }
	public enum EPlayEffectPosition { AttachBone, Center, Feet }

	/// <summary>Prefix of a skill object's name; static, so it hides Object.name on purpose.</summary>
	public new static string name = "Skill_";

	public ResSkill resSkill;
	public ESkillType eType;
	public Unit owner;
	protected GameController gc;
	protected float fLevelRate;
	bool bAutoAI;
	bool bAutoSkill;

	public virtual void Init(ResSkill res, ESkillType type, string strAni, Unit ut, GameController gc, float fRate)
	{
		resSkill = res;
		eType = type;
		owner = ut;
		this.gc = gc;
		fLevelRate = fRate;
	}

	public void SetAutoAI(bool b) { bAutoAI = b; }
	public void SetAutoSkill(bool b) { bAutoSkill = b; }

	/// <summary>Used without the player: by the AI, by the skill's own flag, or by the player's auto-skill slot.</summary>
	public bool IsAuto()
	{
		if (bAutoAI || bAutoSkill)
			return true;
		return owner.GetTeamIndex() == 0 && PlayerController.pc != null && PlayerController.pc.IsAutoSkill(gc.MyUnit.IndexOf(owner));
	}

	/// <summary>Full mana, in the fight, with a target.</summary>
	public bool IsUsable()
	{
		return !owner.isDied && owner.GetMana() >= owner.GetMaxMana() && owner.GetMaxMana() > 0
			&& gc.battleState == GameController.BattleState.BattleBegin && owner.aiController.Target != null && !owner.aiController.Target.isDied;
	}

	/// <summary>Spends the mana and hits the owner's target with the skill's multiple of an attack.</summary>
	public virtual void Action()
	{
		owner.SetMana(0f);
		CalculateGameManager.instance.GetCalculateGame().Attack(owner, owner.aiController.Target, this, resSkill.Value * fLevelRate);
		gc.ActionSkillCallback(owner, eType, this);
	}
}
