using UnityEngine;

/**
 * @brief 	버튼 종류를 표현하기 위해 사용한다.
 * @date 	2014/8/5
 */
public enum MessageBoxType
{
	/// <summary>
	/// No explicit values, so MBT_Confirm is 0 and MBT_Both is 2.
	/// </summary>
	MBT_Confirm,
	MBT_Cancel,
	MBT_Both
}

/**
 * @brief 	bool 형의 결과값을 리턴하는 맴버 함수를 받기 위한 함수 포인터이다.
 * @date 	2014/8/5
 */
public delegate void ResultDelegate(bool bResult);
