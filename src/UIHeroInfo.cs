using UnityEngine;

/// <summary>
/// A hero slot: the hero's level and grade stars, with the party and lock marks.
/// </summary>
public class UIHeroInfo : MonoBehaviour
{
	public UILabel LbLevel;
	public UISprite SpGrade;
	public GameObject PartyMark;
	public GameObject LockMark;

	public GameObject cachedGameObject { get { return gameObject; } }

	public void SetData(HeroInfo InHeroInfo, bool bShowParty, bool bShowLock)
	{
		LbLevel.text = "Lv." + InHeroInfo.level;
		SpGrade.spriteName = "star_" + InHeroInfo.grade;
		PartyMark.SetActive(bShowParty);
		LockMark.SetActive(bShowLock);
	}

	/// <summary>Another player's hero, from its values.</summary>
	public void SetData(int heroIndex, int upgrade, int level, int deathKnightLevel, int grade, bool bShowParty, bool bShowLock, bool bShowLevel)
	{
		LbLevel.text = "Lv." + level;
		LbLevel.cachedGameObject.SetActive(bShowLevel);
		SpGrade.spriteName = "star_" + grade;
		PartyMark.SetActive(bShowParty);
		LockMark.SetActive(bShowLock);
	}
}
