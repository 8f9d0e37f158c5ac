using UnityEngine;

/// <summary>
/// A unit of the tutorial battle: while the tutorial keeps the enemies invincible, an enemy's HP goes no lower
/// than InvincibleHpRate of its max.
/// </summary>
public class Unit_Tutorial : Unit
{
	public override void TakeDamage(Unit Attacker, float fDamage, bool bCrit, bool bEvasion, Skill sk, float fOrigDamage)
	{
		GameController_Tutorial tut = gc as GameController_Tutorial;
		if (tut != null && tut.IsEnemyInvincible && GetTeamIndex() != 0)
			fDamage = Mathf.Min(fDamage, Mathf.Max(0f, (float)(GetHP() - GetMaxHP() * tut.InvincibleHpRate)));
		base.TakeDamage(Attacker, fDamage, bCrit, bEvasion, sk, fOrigDamage);
	}
}
