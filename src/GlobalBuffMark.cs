using UnityEngine;

/// <summary>
/// Shows a cost that a global buff of its class may lower.
/// </summary>
public class GlobalBuffMark : MonoBehaviour
{
	public UILabel LbValue;
	public ResGlobalBuff.eClass eBuffClass;
	public int iOriginalValue;

	public void SetOriginalValue(ResGlobalBuff.eClass buffClass, int iValue)
	{
		eBuffClass = buffClass;
		iOriginalValue = iValue;
		LbValue.text = iValue.ToString();
	}
}
