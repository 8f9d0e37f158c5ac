namespace Utility
{
	/// <summary>
	/// PlayerPrefs keys of the player's settings.
	/// </summary>
	public static class PrefKeys
	{
		public static readonly string BattleSpeedKey = "BattleSpeed";
		public static readonly string AutoSkillFlagKey = "AutoSkillFlag";
		public static readonly string GuildWarAutoSummon = "GuildWarAutoSummon";
	}
}
