using UnityEngine;

/// <summary>
/// Shown when the account levels up: the new level and what the level-up gave.
/// </summary>
public class Popup_AccountLevelUp : Singleton_AssetUI<Popup_AccountLevelUp>
{
	public UILabel LbLevel;
	public UILabel LbKey;
	public UILabel LbGold;
	public UILabel LbCrystal;
	public UILabel LbScorePoint;
	public UIButton BtClose;

	void Awake()
	{
		BtClose.onClick.Add(new EventDelegate(Close));
	}

	public void SetData(int iLevel, int iKey, int iGold, int iCrystal, int iScorePoint)
	{
		LbLevel.text = iLevel.ToString();
		LbKey.text = iKey.ToString();
		LbGold.text = iGold.ToString();
		LbCrystal.text = iCrystal.ToString();
		LbScorePoint.text = iScorePoint.ToString();
		gameObject.SetActive(true);
		Singleton_PrefabUI_Count.Add(this, Close);
	}

	void Close()
	{
		Singleton_PrefabUI_Count.Remove(this);
		DestroyImmediate(gameObject);
	}
}
