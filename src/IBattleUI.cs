/// <summary>
/// Contract for a battle screen, with one method that sets up its UI.
/// </summary>
public interface IBattleUI
{
    void InitBattleUI();
}
