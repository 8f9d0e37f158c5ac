/// <summary>
/// One buff on a unit (an element of Unit.Buffer): a stat raised by a share, active from the start of the fight.
/// </summary>
public class Buff
{
	public enum eStat { Attack, Defense, ManaRegen, Damage }

	public Skill skill;
	public eStat stat;
	public float fValue;
	public bool bActive;

	public Buff(Skill sk, eStat s, float f)
	{
		skill = sk;
		stat = s;
		fValue = f;
	}

	public void StartBattleState(GameController.BattleState state)
	{
		if (state == GameController.BattleState.BattleBegin)
			bActive = true;
	}
}
