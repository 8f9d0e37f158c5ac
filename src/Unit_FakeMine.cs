/// <summary>
/// A friend's hero lent to the battle: on the own team but none of the player's heroes and out of the area's
/// list, so no enemy targets it. It heals: each time its mana is full in the fight, the most hurt of the
/// player's heroes gets its attack power back in HP.
/// </summary>
public class Unit_FakeMine : Unit
{
	public override bool isFakeMine { get { return true; } }

	void LateUpdate()
	{
		if (isDied || gc.battleState != GameController.BattleState.BattleBegin || GetMaxMana() <= 0f || GetMana() < GetMaxMana())
			return;
		Unit target = null;
		for (int i = 0; i < gc.MyUnit.Count; ++i)
		{
			Unit ut = gc.MyUnit[i];
			if (!ut.isFakeMine && !ut.isDied && ut.isSpawn && ut.GetHP() < ut.GetMaxHP() && (target == null || ut.GetHP() / ut.GetMaxHP() < target.GetHP() / target.GetMaxHP()))
				target = ut;
		}
		if (target == null)
			return;
		ICalculateGame calc = CalculateGameManager.instance.GetCalculateGame();
		SetMana(0f);
		calc.Heal(this, target, calc.GetAttackPower(this), null);
	}
}
