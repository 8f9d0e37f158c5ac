using System.Collections.Generic;

/// <summary>
/// Counts the player's actions for the Red Fresca offers. FirstMainLobby counts only the first lobby entry
/// of a run. An offer whose condition is met goes into listReady (once).
/// </summary>
public class RedFrescaInfo : Singleton<RedFrescaInfo>
{
	Dictionary<ResRedFrescaCondition.eAction, int> DicActionCount = new Dictionary<ResRedFrescaCondition.eAction, int>();
	List<ResRedFrescaCondition> listCondition;
	public List<ResRedFrescaCondition> listReady = new List<ResRedFrescaCondition>();

	public override void Init()
	{
		listCondition = ResourceManager.LoadTable<ResRedFrescaCondition>("RedFrescaCondition");
	}

	public int GetCount(ResRedFrescaCondition.eAction action)
	{
		int iCount;
		return DicActionCount.TryGetValue(action, out iCount) ? iCount : 0;
	}

	public void CheckRedFresca(ResRedFrescaCondition.eAction action)
	{
		if (action == ResRedFrescaCondition.eAction.FirstMainLobby && GetCount(action) > 0)
			return;
		DicActionCount[action] = GetCount(action) + 1;
		foreach (ResRedFrescaCondition rc in listCondition)
			if (rc.Action == action && rc.iCount == GetCount(action))
				listReady.Add(rc);
	}

	/// <summary>Makes every offer ready (a tester's chat command).</summary>
	public void ShowAll()
	{
		foreach (ResRedFrescaCondition rc in listCondition)
			if (!listReady.Contains(rc))
				listReady.Add(rc);
	}
}
