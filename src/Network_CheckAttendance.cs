/*
 * Performs the attendance check and copies the reply into AccountInfo.attendance. The attendance
 * count and last attendance time are written straight into its fields, and isAttended is set only
 * when is_success is 1; this method never sets it back to false.
 */
using System;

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
		JSONObject jsonPacket = JSONObject.Create(Packet);
		int iResult = 0;
		jsonPacket.GetField(ref iResult, packet_string.result);
		if (iResult != 0)
		{
			ErrorResult((ErrorCode)iResult);
			return;
		}
		int iIsSuccess = 0;
		int iReward = 0;
		jsonPacket.GetField(ref iIsSuccess, packet_string.is_success);
		jsonPacket.GetField(ref Singleton<AccountInfo>.instance.attendance.attendanceToday, packet_string.attendance_count);
		string strLastTime = string.Empty;
		jsonPacket.GetField(ref strLastTime, packet_string.last_attendance_time);
		// An empty or unparsable time stores DateTime.MaxValue as the previous attendance date.
		if (!DateTime.TryParse(strLastTime, out Singleton<AccountInfo>.instance.attendance.prevAttendanceDate))
		{
			Singleton<AccountInfo>.instance.attendance.prevAttendanceDate = DateTime.MaxValue;
		}
		jsonPacket.GetField(ref iReward, packet_string.reward);
		if (iIsSuccess == 1)
		{
			Singleton<AccountInfo>.instance.attendance.isAttended = true;
		}
		if (netCallback != null)
		{
			netCallback((ErrorCode)iResult);
		}
		ClearData();
	}
}
