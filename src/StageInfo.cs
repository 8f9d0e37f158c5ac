using System.Collections.Generic;

/// <summary>
/// The account's stage progress (AccountInfo.stage): here the event maps the server lists.
/// </summary>
public class StageInfo
{
	public List<EventMap> ListEventMapInfo = new List<EventMap>();
}
