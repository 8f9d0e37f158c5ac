using System;

/// <summary>
/// An event map's event: its id and when it runs.
/// </summary>
public class EventMap
{
	public int iEventID;
	public DateTime dtStartTime;
	public DateTime dtEndTime;

	public EventMap(int eventID, DateTime start, DateTime end)
	{
		iEventID = eventID;
		dtStartTime = start;
		dtEndTime = end;
	}
}
