/// <summary>
/// A skill that buffs every unit of its owner's team with the stats of its row; the buffs start with the fight.
/// </summary>
public class Skill_Buff : Skill
{
	public override void Init(ResSkill res, ESkillType type, string strAni, Unit ut, GameController gc, float fRate)
	{
		base.Init(res, type, strAni, ut, gc, fRate);
		for (int i = 0; i < gc.ListUnit.Count; ++i)
			if (gc.ListUnit[i].GetTeamIndex() == ut.GetTeamIndex())
				for (int j = 0; j < res.Stats.Length; ++j)
					gc.ListUnit[i].Buffer.Add(new Buff(this, res.Stats[j], res.Values[j] * fRate));
	}

	public override void Action()
	{
	}
}
