using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The loading screen's hero page: the portrait of one of the account's heroes, picked at random.
/// </summary>
public class UILoadingHero : MonoBehaviour
{
	public static readonly string PortraitFormat = "Portrait_{0}";

	public UISprite SpHero;

	public void SetHeroLoadingUI()
	{
		List<HeroInfo> heroes = new List<HeroInfo>(Singleton<AccountInfo>.instance.Heroes.Values);
		gameObject.SetActive(heroes.Count > 0);
		if (heroes.Count > 0)
			SpHero.spriteName = Utility.Game.AppendForamtString(PortraitFormat, heroes[Random.Range(0, heroes.Count)].heroIndex);
	}
}
