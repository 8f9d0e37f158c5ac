using System;

/// <summary>
/// The daily check-in (AccountInfo.attendance): days attended, the last check-in and whether today's is done.
/// </summary>
public class AttendanceInfo
{
	public int attendanceToday;
	public DateTime prevAttendanceDate;
	public bool isAttended;
}
