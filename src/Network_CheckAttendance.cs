using System;

/// <summary>
/// Performs the daily attendance check-in and stores the count, the last check-in time and the
/// attended flag in the account.
/// </summary>
internal class Network_CheckAttendance : NetWork_Base
{
	public Network_CheckAttendance()
	{
		packet_code = PacketCode.COMM_PROTOCOL_CHECK_ATTENDANCE;
	}

	public void Send()
	{
		Singleton<NetWorkObject>.instance.Send(this);
	}

	public override void Recv(string Packet)
	{
		JSONObject jSONObject = JSONObject.Create(Packet);
		int field = 0;
		jSONObject.GetField(ref field, packet_string.result);
		if (field != 0)
		{
			ErrorResult((ErrorCode)field);
			return;
		}
		int field2 = 0;
		int field3 = 0;
		jSONObject.GetField(ref field2, packet_string.is_success);
		jSONObject.GetField(ref Singleton<AccountInfo>.instance.attendance.attendanceToday, packet_string.attendance_count);
		string field4 = string.Empty;
		jSONObject.GetField(ref field4, packet_string.last_attendance_time);
		// An unreadable time becomes DateTime.MaxValue, unlike the cup timetable, which falls back
		// to MinValue.
		if (!DateTime.TryParse(field4, out Singleton<AccountInfo>.instance.attendance.prevAttendanceDate))
		{
			Singleton<AccountInfo>.instance.attendance.prevAttendanceDate = DateTime.MaxValue;
		}
		jSONObject.GetField(ref field3, packet_string.reward);
		// isAttended is only ever set to true here. A failed check-in leaves the earlier value in
		// place.
		if (field2 == 1)
		{
			Singleton<AccountInfo>.instance.attendance.isAttended = true;
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)field);
		}
		ClearData();
	}
}
