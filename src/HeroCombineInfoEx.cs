using System;
using System.Collections.Generic;

/// <summary>
/// The account's combine formulas (table and event) by key, and the time their counts reset.
/// </summary>
public class HeroCombineInfoEx
{
	public Dictionary<int, HeroCombineItem> DicItem = new Dictionary<int, HeroCombineItem>();
	public DateTime dtCoolTime = DateTime.MinValue;

	public HeroCombineInfoEx()
	{
		foreach (ResHeroCombineItem res in ResourceManager.LoadTable<ResHeroCombineItem>("HeroCombine"))
			AddItem(res);
	}

	public static int CalcIndex(ResHeroCombineItem.EDataType eType, int iFormulaIndex, int iSub)
	{
		return (int)eType * 1000000 + iFormulaIndex * 100 + iSub;
	}

	public HeroCombineItem AddItem(ResHeroCombineItem res)
	{
		HeroCombineItem item = new HeroCombineItem();
		DicItem[CalcIndex(res.DataType, res.FormulaIndex, 0)] = item;
		return item;
	}

	public HeroCombineItem GetHeroCombineItem(int iKey)
	{
		HeroCombineItem item;
		return DicItem.TryGetValue(iKey, out item) ? item : null;
	}

	/// <summary>A later reset time starts a new period: every count goes back to 0.</summary>
	public void UpdateCombineInfoByCoolTime(DateTime dtNewCoolTime)
	{
		if (dtNewCoolTime > dtCoolTime)
		{
			foreach (HeroCombineItem item in DicItem.Values)
				item.iCompleteCount = 0;
		}
		dtCoolTime = dtNewCoolTime;
	}
}
