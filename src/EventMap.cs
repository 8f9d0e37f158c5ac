using System;

/// <summary>
/// An event whose maps are open from dtStart until dtEnd (server time).
/// </summary>
public class EventMap
{
	public int eventID;
	public DateTime dtStart;
	public DateTime dtEnd;

	public EventMap(int eventID, DateTime start, DateTime end)
	{
		this.eventID = eventID;
		dtStart = start;
		dtEnd = end;
	}

	public TimeSpan tsRemainTime { get { return dtEnd - AccountInfo.ServerTime; } }
}
