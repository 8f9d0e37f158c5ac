using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A unit's skill.
/// </summary>
public class Skill : MonoBehaviour
{
	/// <summary>Lists of targets reused between skill uses; emptied on each load.</summary>
	public static class TargetElementPool
	{
		static Stack<List<Unit>> s_stackFree = new Stack<List<Unit>>();

		public static List<Unit> Get()
		{
			return s_stackFree.Count > 0 ? s_stackFree.Pop() : new List<Unit>();
		}

		public static void Return(List<Unit> list)
		{
			list.Clear();
			s_stackFree.Push(list);
		}

		public static void Reset()
		{
			s_stackFree.Clear();
		}
	}
}
