/// <summary>
/// Guild post record: index, user, time and text, plus the writer's nickname, hero and level.
/// </summary>
public struct SGuildPost 
{
	public int 		write_index;
	public long 	user_seq;
    public string 	write_time;
	public string 	text;
	
	public string 	nickname;
	public int		hero_index;
	public int 		level;
}
