using System.Collections.Generic;

/// <summary>
/// The account's enhancements (AccountInfo.AccountEnchant): the level of each enhancement index.
/// </summary>
public class AccountEnchantInfo
{
	static readonly List<ResReinforce> s_ListRes = ResourceManager.LoadTable<ResReinforce>("Reinforce");

	public Dictionary<int, int> DicSkillLevel = new Dictionary<int, int>();

	public void AddSkill(int iIndex, int iLevel)
	{
		DicSkillLevel[iIndex] = iLevel;
	}

	public void Clear()
	{
		DicSkillLevel.Clear();
	}

	/// <summary>The sum over the enhancements raising eClass of their value a level times their level.</summary>
	public float GetValue(ResGlobalBuff.eClass eClass)
	{
		float fValue = 0f;
		int iLevel;
		foreach (ResReinforce res in s_ListRes)
			if (res.Class == eClass && DicSkillLevel.TryGetValue(res.index, out iLevel))
				fValue += res.ValuePerLevel * iLevel;
		return fValue;
	}
}
