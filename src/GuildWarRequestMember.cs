/// <summary>
/// A member asked for in the guild war; only listed by the war map, which keeps no data of it.
/// </summary>
public class GuildWarRequestMember
{
}
