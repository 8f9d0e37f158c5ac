// Stand-in for NGUI's UICamera: the widget under the pointer (hoveredObject), set by whoever feeds the input.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;
}
