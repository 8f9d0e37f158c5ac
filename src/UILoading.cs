using UnityEngine;

/// <summary>
/// The loading screen: background image (or a downloaded ad, or the hero page), progress bar, a tip and the
/// account-loading mark.
/// </summary>
public class UILoading : MonoBehaviour
{
	public static string PrevSpriteName = string.Empty;
	public static readonly string LoadingTipKey = "LoadingTip_{0}";
	public static readonly string prefab_LoadingHero = "UILoadingHero";

	public UISlider Progress;
	public UISprite SpBackGround;
	public UIDownloadTexture dliTexture;
	public UILabel LbTip;
	public GameObject LoadingAccount;
	[HideInInspector] public UILoadingHero loadingHeroUI;

	void Awake()
	{
		dliTexture.gameObject.SetActive(false);
		LoadingAccount.SetActive(false);
	}

	public void PreloadLoadingHeroUI()
	{
		Object prefab = ResourceManager.LoadData<Object>(AssetBundleNames.UICommon, prefab_LoadingHero, ResourceManager.StringKeys.ext, false);
		GameObject obj = (GameObject)Instantiate(prefab, transform);
		loadingHeroUI = obj.GetComponent<UILoadingHero>();
	}

	/// <summary>One of the tips LoadingTip_1 .. LoadingTip_n, at random.</summary>
	public void initLoadingTip()
	{
		int iCount = 0;
		while (Localization.Exists(Utility.Game.AppendForamtString(LoadingTipKey, iCount + 1)))
			++iCount;
		LbTip.text = iCount > 0 ? Localization.Get(Utility.Game.AppendForamtString(LoadingTipKey, Random.Range(1, iCount + 1))) : string.Empty;
	}
}
