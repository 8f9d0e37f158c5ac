using UnityEngine;

/// <summary>
/// A message popup with an image. The image is named by its path, the atlas then the sprite ("Atlas01/CommonAtlas/Icon_Jewel").
/// </summary>
public class Popup_MessageImage : Singleton_AssetUI<Popup_MessageImage>
{
	public UILabel LbTitle;
	public UILabel LbMessage;
	public UISprite SpImage;
	public UIButton BtConfirm;

	bool bDestroy;

	void Awake()
	{
		BtConfirm.onClick.Add(new EventDelegate(Close));
	}

	/// <summary>bDestroyOnClose destroys the popup when it closes, otherwise it is only hidden.</summary>
	public void OpenPopup_CustomImage(string msg, string title, string strImagePath, bool bDestroyOnClose)
	{
		bDestroy = bDestroyOnClose;
		LbMessage.text = msg ?? string.Empty;
		LbTitle.text = title ?? string.Empty;
		SpImage.spriteName = strImagePath.Substring(strImagePath.LastIndexOf('/') + 1);
		gameObject.SetActive(true);
		Singleton_PrefabUI_Count.Add(this, Close);
	}

	void Close()
	{
		Singleton_PrefabUI_Count.Remove(this);
		if (bDestroy)
			DestroyImmediate(gameObject);
		else
			gameObject.SetActive(false);
	}
}
