/// <summary>
/// A unit's side in battle (its team index).
/// </summary>
public enum eTeamInfo
{
	TEAM_FRIENDLY = 0,
	TEAM_ENEMY = 1,
}
