/// <summary>
/// Equipment options: a flat bonus to a stat, or its _PER form, a fraction of the stat.
/// </summary>
public enum eITEMOPTION
{
	ATK,
	ATK_PER,
	DEF,
	DEF_PER,
	HP,
	HP_PER,
	ATK_SPEED,
	ATK_RANGE,
	HP_REGEN,
	MP_REGEN,
	FIGHTBACK,
	CRITICAL,
}
