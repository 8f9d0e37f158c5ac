using UnityEngine;

// Unity's part: prefabs whose content the code reaches into. Loading an asset gives a placeholder carrying the
// behaviour of the asset's name, and its inspector fields get child placeholders, so these say what is inside.

/// <summary>The drag chain effect: a chain texture below its root.</summary>
public class FX_Select_Link : MonoBehaviour
{
	public FX_DragableTexture Chain;
}
