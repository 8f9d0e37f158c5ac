/// <summary>
/// One entry of the lobby's screen stack: the screen, the optional open/close handler used instead of
/// OpenUI/CloseUI, and whether the screen below stays loaded.
/// </summary>
public struct SUIState
{
	public eUI state;
	public BoolDelegate specialFunc;
	public bool DontDestroyPreviosUI;

	public SUIState(eUI state, BoolDelegate specialFunc, bool bDontDestroyPrev)
	{
		this.state = state;
		this.specialFunc = specialFunc;
		DontDestroyPreviosUI = bDontDestroyPrev;
	}
}
