/// <summary>
/// The party screen of a guild war attack (eUI.UI_GUILDWAR_PARTY): the party screen, with the guard attacked.
/// </summary>
public class UIGuildWarParty : UIPartyMng
{
	public UILabel LbEnemyName;

	public override void OpenUI()
	{
		base.OpenUI();
		LbEnemyName.text = Singleton<AccountInfo>.instance.EnemyParty.strUserName;
	}
}
