/// <summary>
/// The shout history (ChatData.mParagraphShout) in the chat window's shout list.
/// </summary>
public class UITextList_Shout : UITextList_Chat
{
	public UIScrollBar scrollBar;

	protected override BetterList<ChatData.Paragraph> paragraphs { get { return ChatData.mParagraphShout; } }
	protected override bool isShout { get { return true; } }

	/// <summary>0 scrolls the list to its start.</summary>
	public float scrollValue { set { scrollBar.value = value; } }
}
