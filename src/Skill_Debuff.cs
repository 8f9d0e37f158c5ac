/// <summary>
/// A skill that changes the stats of its row on its owner alone (the winners cup's ban); it starts with the fight.
/// </summary>
public class Skill_Debuff : Skill
{
	public override void Init(ResSkill res, ESkillType type, string strAni, Unit ut, GameController gc, float fRate)
	{
		base.Init(res, type, strAni, ut, gc, fRate);
		for (int j = 0; j < res.Stats.Length; ++j)
			ut.Buffer.Add(new Buff(this, res.Stats[j], res.Values[j] * fRate));
	}

	public override void Action()
	{
	}
}
