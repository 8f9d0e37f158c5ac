/// <summary>
/// Hero whose two hero skills from the creature resource and whose leader skill report its grade as
/// their level, while any other skill reports the value set through the write-only allSkillLevel,
/// truncated to int. With no creature resource every skill reports 1.
/// </summary>
public class NPCInfo : HeroInfo
{
    private CryptoFloatWithString cryptLevel = new CryptoFloatWithString(HeroInfo.StringKey.SkillLevel);

    public int allSkillLevel
    {
        set
        {
            this.cryptLevel.value = value;
        }
    }

    public NPCInfo(long InUID, int iResIndex) : base(InUID, iResIndex)
    {
    }

    public override int GetSkillLevel(int index)
    {
        ResCreature resCreature = Singleton<ResourceManager>.instance.GetResCreature(this.heroIndex);
        if (resCreature == null)
        {
            return 1;
        }
        for (int i = 0; i < 2; i++)
        {
            int heroSkill = resCreature.GetHeroSkill(i);
            if (heroSkill > 0 && index == heroSkill)
            {
                return this.grade;
            }
        }
        int leaderSkill = resCreature.LeaderSkill;
        if (leaderSkill > 0 && index == leaderSkill)
        {
            return this.grade;
        }
        return (int)this.cryptLevel.value;
    }
}
