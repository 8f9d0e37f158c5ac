using UnityEngine;

/// <summary>
/// The account corner of the lobby: nickname and level.
/// </summary>
public class UILobbyAccount : MonoBehaviour
{
	public UILabel LbName;
	public UILabel LbLevel;

	public void UpdateName()
	{
		AccountData account = Singleton<AccountInfo>.instance.account;
		LbName.text = account.Nickname;
		LbLevel.text = Utility.Game.AppendForamtString(Localization.Get("Lobby_Level"), account.Level);
	}
}
