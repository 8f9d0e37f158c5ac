/// <summary>
/// UI contract with OpenUI and CloseUI; CloseUI takes a bDontDestroy flag.
/// </summary>
public interface IManagerUI
{
    void OpenUI();
    void CloseUI(bool bDontDestroy);
}
