using UnityEngine;

/// <summary>
/// A user row of the cup screen's round: name, level, points and rank in the round; a tap chooses the user as target.
/// </summary>
public class UIArenaCupUserItem : MonoBehaviour
{
	public UILabel LbName;
	public UILabel LbLevel;
	public UILabel LbPoint;
	public UILabel LbRank;

	ArenaCupUserInfo User;
	UIArenaCup Owner;

	public void SetData(ArenaCupUserInfo user, UIArenaCup owner)
	{
		User = user;
		Owner = owner;
		LbName.text = user.userName;
		LbLevel.text = Utility.Game.AppendForamtString(Localization.Get("Lobby_Level"), user.iLevel);
		LbPoint.text = user.iCurPoint.ToString();
		LbRank.text = Utility.Game.AppendForamtString(Localization.Get(LocKeys.LocArenaCupRoundStatus_1), user.iCurRank);
	}

	void OnClick()
	{
		Owner.OnClick_User(User);
	}
}
