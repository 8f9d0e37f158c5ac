using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit's skill.
/// </summary>
public class Skill : MonoBehaviour
{
	/// <summary>Lists of targets kept for reuse between skill uses; emptied on each load.</summary>
	public static class TargetElementPool
	{
		static Stack<List<Unit>> s_stackFree = new Stack<List<Unit>>();

		public static void Reset()
		{
			s_stackFree.Clear();
		}
	}
}
