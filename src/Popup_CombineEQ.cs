/// <summary>
/// The equipment transmutation screen: the grade of the items picked to transmute.
/// </summary>
public class Popup_CombineEQ : Singleton_AssetUI<Popup_CombineEQ>
{
	public int SelectedItemGrade;
}
