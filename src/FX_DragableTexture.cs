using UnityEngine;

/// <summary>
/// The chain drawn from a selected unit to where it is dragged; Dist is its length.
/// </summary>
public class FX_DragableTexture : MonoBehaviour
{
	public GameObject cachedGameObject;
	public Transform cachedTransform;
	public float Dist;

	void Awake()
	{
		cachedGameObject = gameObject;
		cachedTransform = transform;
	}
}
