using UnityEngine;

/// <summary>
/// The bar over every lobby screen: the screen's title, the account's gold (as the last reply left it) and the
/// new-mail badge.
/// </summary>
public class UITopInfo : MonoBehaviour
{
	public UILabel LbTitle;
	public UILabel LbGold;
	public GameObject MailBoxNew;

	public void ChangedUI(eUI ui)
	{
		LbTitle.text = ui == eUI.UI_LOBBY ? string.Empty : Localization.Get(ui.ToString());
		LbGold.text = Singleton<AccountInfo>.instance.account.Gold.ToString();
	}

	void Update()
	{
		LbGold.text = Singleton<AccountInfo>.instance.account.Gold.ToString();
	}

	public void UpdateHaveMailBox()
	{
		MailBoxNew.SetActive(Singleton<AccountInfo>.instance.iNewMessageCount > 0);
	}

	public GameObject cachedGameObject { get { return gameObject; } }
}
