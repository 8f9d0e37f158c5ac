using System.Collections;
using UnityEngine;

/// <summary>
/// The arena's VS intro (prefab UIArenaVS): the two leaders' models face each other for ShowTime seconds.
/// </summary>
public class UIArenaVS : MonoBehaviour
{
	static UIArenaVS s_Instance;
	public static float ShowTime = 2.5f;

	public UILabel lbLeft;
	public UILabel lbRight;
	public GameObject LeftModel;
	public GameObject RightModel;

	public static UIArenaVS instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = Instantiate(Resources.Load<UIArenaVS>("UIArenaVS"));
				s_Instance.transform.SetParent(GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera).transform, false);
				s_Instance.gameObject.SetActive(false);
			}
			return s_Instance;
		}
	}

	public void SetLeftModel(GameObject model)
	{
		LeftModel = model;
		lbLeft.text = model.name;
	}

	public void SetRightModel(GameObject model)
	{
		RightModel = model;
		lbRight.text = model.name;
	}

	/// <summary>Shows the intro and gives its length.</summary>
	public float Show()
	{
		gameObject.SetActive(true);
		StartCoroutine(Hide());
		return ShowTime;
	}

	IEnumerator Hide()
	{
		yield return new WaitForSeconds(ShowTime);
		gameObject.SetActive(false);
	}
}
