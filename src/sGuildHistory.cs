/*
 * Guild history entry: a type number, three string values and the time it was made.
 */
using UnityEngine;

public struct SGuildHistory
{
	public int 	history_type;
	public string value1;
	public string value2;
	public string value3;
	public string make_time;
}
