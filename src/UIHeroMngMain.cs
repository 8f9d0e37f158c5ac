/// <summary>
/// The hero management screen; IsVisit is set while it shows another user's heroes.
/// </summary>
public class UIHeroMngMain : UnityEngine.MonoBehaviour
{
	public static bool IsVisit;
}
