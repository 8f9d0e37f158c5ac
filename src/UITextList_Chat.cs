/*
 * Rebuilds the chat label and its click zones from a paragraph list. It rebuilds only when the
 * list looks changed, judged by its size, its last paragraph's reference and that paragraph's
 * text. Subclasses choose the list and the shout flag through the two virtual properties.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Shows the chat history (ChatData.mParagraphs), oldest first, in its label, and places a click zone
/// (UIChatCollider) over each linked word of the lines.
/// </summary>
public class UITextList_Chat : MonoBehaviour
{
	public UILabel textLabel;
	public UIFont font;
	public float lineHeight = 20f;

	List<UIChatCollider> ListColliders = new List<UIChatCollider>();
	/// <summary>
	/// -1 matches no real size, so the first Update rebuilds even for an empty list.
	/// </summary>
	int iShownSize = -1;
	ChatData.Paragraph pShownLast;
	string strShownLast;

	protected virtual BetterList<ChatData.Paragraph> paragraphs { get { return ChatData.mParagraphs; } }
	protected virtual bool isShout { get { return false; } }

	protected void Update()
	{
		BetterList<ChatData.Paragraph> list = paragraphs;
		ChatData.Paragraph pLast = list.size > 0 ? list[list.size - 1] : null;
		if (list.size == iShownSize && pLast == pShownLast && (pLast == null || pLast.text == strShownLast))
			return;
		iShownSize = list.size;
		pShownLast = pLast;
		strShownLast = pLast != null ? pLast.text : null;
		Rebuild(list);
	}

	void Rebuild(BetterList<ChatData.Paragraph> list)
	{
		// Zones are pooled by index. All are cleared, then reused in order, and new ones are
		// instantiated only when the pool runs out. Surplus zones stay cleared.
		for (int i = 0; i < ListColliders.Count; ++i)
			ListColliders[i].Clear();
		StringBuilder sb = new StringBuilder();
		int iLine = 0;
		int iCollider = 0;
		for (int i = 0; i < list.size; ++i)
		{
			ChatData.Paragraph p = list[i];
			p.lines = p.text.Split('\n');
			int iCount = p.colliderDatas != null ? p.colliderDatas.Length : 0;
			p.uiColliders = new UIChatCollider[iCount];
			for (int c = 0; c < iCount; ++c)
			{
				// A zone goes on the first line that contains its text. With no match, its slot in
				// uiColliders stays null.
				int iAt = System.Array.FindIndex(p.lines, l => l.Contains(p.colliderDatas[c].text));
				if (iAt < 0)
					continue;
				if (iCollider == ListColliders.Count)
				{
					GameObject go = (GameObject)Instantiate(UIChatCollider.GetPrefab_UIChatCollider(), transform);
					ListColliders.Add(go.GetComponent<UIChatCollider>());
				}
				UIChatCollider col = ListColliders[iCollider++];
				col.SetCollider(font, p.lines[iAt], lineHeight, p.colliderDatas[c], isShout);
				col.SetLine(iLine + iAt, lineHeight);
				p.uiColliders[c] = col;
			}
			for (int l = 0; l < p.lines.Length; ++l)
			{
				if (sb.Length > 0)
					sb.Append('\n');
				// The colour prefix is written on every line, not once per paragraph.
				sb.Append(p.color).Append(p.lines[l]);
			}
			iLine += p.lines.Length;
		}
		textLabel.text = sb.ToString();
	}
}
