using UnityEngine;

/// <summary>
/// The transmutation result: the item made, with the grade-up mark when its grade is not the one put in.
/// </summary>
public class Popup_CombineResultEQ : Singleton_AssetUI<Popup_CombineResultEQ>
{
	public UILabel LbGrade;
	public GameObject GradeUpMark;

	public EquipmentInfo ResultItem { get; private set; }

	public void OpenPopup(EquipmentInfo InItem, bool bGradeChanged = false)
	{
		ResultItem = InItem;
		LbGrade.text = InItem.grade.ToString();
		GradeUpMark.SetActive(bGradeChanged);
		gameObject.SetActive(true);
	}
}
