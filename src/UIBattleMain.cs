using UnityEngine;

/// <summary>
/// The battle screen of the modes without one of their own (prefab BattleRoot).
/// </summary>
public class UIBattleMain : MonoBehaviour
{
	public void Init()
	{
		transform.SetParent(GameObject.FindGameObjectWithTag(Engine.UIRootTag).transform, false);
	}

	public void OpenUI()
	{
		gameObject.SetActive(true);
	}

	public void CloseUI()
	{
		gameObject.SetActive(false);
	}
}
