/*
 * Multiplies this object's local scale once at Start by the UI resolution scale.
 */
using UnityEngine;

public class FitWidth : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		Vector3 vS = this.transform.localScale;
		vS *= Utility.Screen.uiResolutionScale;
		this.transform.localScale = vS;
	}
}
