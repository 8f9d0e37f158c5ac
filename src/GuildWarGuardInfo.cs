using System.Collections.Generic;

/// <summary>
/// A guard's defence record and party, as the defence-party popup shows it.
/// </summary>
public class GuildWarGuardInfo
{
	public long uid;
	public string name = string.Empty;
	public int hero_index;
	public int power;
	public int last_get_star;
	public int last_own_star;
	public int last_atk_count;
	public int last_def_count;
	public eGuildWarRoll last_week_roll;
	public eGuildWarRoll this_week_roll;
	/// <summary>The hero index of each hero of the defence party.</summary>
	public List<int> listPartyHero = new List<int>();
}
