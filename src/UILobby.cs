using UnityEngine;

/// <summary>
/// The lobby's main screen: the account corner and the menu buttons on the right.
/// </summary>
public class UILobby : MonoBehaviour, IManagerUI
{
	public UILobbyAccount uiAccount;
	public UIButton BtArenaCup;
	public UIGrid BottomRightGrid;

	public GameObject cachedGameObject { get { return gameObject; } }

	void Awake()
	{
		BtArenaCup.onClick.Add(new EventDelegate(OnClickArenaCup));
		BtWorldMap.onClick.Add(new EventDelegate(() => MainLobbyController.mc.OpenMenu(eUI.UI_WORLD_MAP)));
	}

	public void OpenUI()
	{
		cachedGameObject.SetActive(true);
		UpdateRight();
		uiAccount.UpdateName();
	}

	public void CloseUI(bool bDontDestroy)
	{
		cachedGameObject.SetActive(false);
	}

	public void UpdateRight()
	{
		BtArenaCup.cachedGameObject.SetActive(Singleton<AccountInfo>.instance.IsShowArenaCup);
		BottomRightGrid.repositionNow = true;
	}

	void OnClickArenaCup()
	{
		MainLobbyController.mc.OpenMenu(eUI.UI_ARENA_CUP);
	}

	public UIButton BtWorldMap;

	// Chat: entering the lobby (again after a new login) joins the chat channel; BtChat opens the chat window.
	public UIButton BtChat;

	void Start()
	{
		BtChat.onClick.Add(new EventDelegate(() => Singleton<ChatManager>.instance.OpenChatWindow()));
		Singleton<ChatManager>.instance.SendEnterChennel(Singleton<ChatManager>.instance.GetChannel());
	}
}
