/*
 * GetBuffValue and IsAlreadyHave query the held buffs by type and class, and buffs matching both
 * add up.
 */
using System.Collections.Generic;

/// <summary>
/// The buffs the account holds (AccountInfo.GlobalBuff).
/// </summary>
public class GlobalBuffInfo
{
	public List<ResGlobalBuff> ListBuff = new List<ResGlobalBuff>();

	public float GetBuffValue(ResGlobalBuff.eType eType, ResGlobalBuff.eClass eClass)
	{
		// No matching buff gives 0, and matching buffs of 5 and 10 give 15.
		float fValue = 0f;
		foreach (ResGlobalBuff buff in ListBuff)
			if (buff.Type == eType && buff.Class == eClass)
				fValue += buff.Value;
		return fValue;
	}

	public bool IsAlreadyHave(ResGlobalBuff.eType eType, ResGlobalBuff.eClass eClass)
	{
		return ListBuff.Exists(b => b.Type == eType && b.Class == eClass);
	}
}
