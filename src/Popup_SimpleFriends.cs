/*
 * Shows a titled popup listing simple friend entries through a recycling wrap content backed by
 * six pooled rows. The static instance property finds an existing popup in the scene or
 * instantiates one from the friend asset bundle, and Awake removes duplicate components. OpenPopup
 * stores the list, opens the window, then builds the pool if it is empty and resets the wrap
 * range. The wrap content then calls OnInitializeMemberList to bind each visible row to a list
 * entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class Popup_SimpleFriends : SingletonUiInterface
{
	private const int WrapItemMax = 6;

	protected static Popup_SimpleFriends s_Instance = null;

	private List<FriendInfo_Simple> memberLists;

	public UIScrollView MemberScroll;
	public UIWrapContent WrapContent;
	public UILabel LbTitle;
	/// <summary>
	/// Row pool, filled on the first open and reused on every later open.
	/// </summary>
	private List<UIFriendMember_Simple> ListMembers = new List<UIFriendMember_Simple>(WrapItemMax);
	public static bool IsInstantiate()
	{
		return s_Instance != null;
	}
	public static Popup_SimpleFriends instance
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = GameObject.FindObjectOfType(typeof(Popup_SimpleFriends)) as Popup_SimpleFriends;
			}
			if(s_Instance == null)
			{
				GameObject pop = GameObject.Instantiate(ResourceManager.LoadData<GameObject>(AssetBundleNames.UIFriend, typeof(Popup_SimpleFriends).Name, ResourceManager.StringKeys.ext, false)) as GameObject;
				s_Instance = pop.GetComponent(typeof(Popup_SimpleFriends)) as Popup_SimpleFriends;

				s_Instance.Init();
			}

			return s_Instance;
		}
	}

	public new void OnDestroy()
	{
		s_Instance = null;
	}

	virtual protected void Awake()
	{
		if(s_Instance == null)
		{
			s_Instance = this.cachedGameObject.GetComponent<Popup_SimpleFriends>();
		}
		else if(s_Instance != this)
		{
			// Destroy(this) removes only this component; its GameObject stays.
			GameObject.Destroy(this);
		}
	}

	public override void Init ()
	{
		base.Init();
	}

	public void OpenPopup(string Title, List<FriendInfo_Simple> InMemberLists, ResultDelegate resultDele = null)
	{
		LbTitle.text = Title;

		memberLists = InMemberLists;

		OpenWindow(resultDele);

		InitUIMemberData();
	}

	void InitUIMemberData()
	{
		if(ListMembers.Count == 0)
		{
			// The shared builder is cleared before and after each name so no stale text leaks,
			// giving names "member_000" through "member_005".
			Utility.Game.sharedSB.Length = 0;
			Transform WrapParant = WrapContent.transform;
			Object prefab = UIFriendMember_Simple.GetPrefab_UIFriendMember_Simple();

			for (int i = 0; i < WrapItemMax; ++i)
			{
				GameObject go = Object.Instantiate(prefab) as GameObject;
				Utility.Game.sharedSB.AppendFormat ("member_{0:D3}", i);
				go.name = Utility.Game.sharedSB.ToString();
				Utility.Game.sharedSB.Length = 0;

				Transform t = go.transform;
				t.parent = WrapParant;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;

				UIFriendMember_Simple SimpleMember = go.GetComponent<UIFriendMember_Simple>();
				ListMembers.Add (SimpleMember);
			}
		}
		// The callback is assigned before the reset so rows bind to the list just stored.
		WrapContent.onInitializeItem = OnInitializeMemberList;
		ResetMemberData();
	}

	void ResetMemberData()
	{
		// Real indices run downward from zero, so 10 friends give minIndex -9, covering real
		// indices 0 to -9.
		WrapContent.minIndex = -1 * (memberLists.Count - 1);
		for(int i = 0; i < ListMembers.Count; i++)
		{
			// Rows past the list length are hidden; with 3 friends, rows 3 to 5 go inactive.
			ListMembers[i].cachedGameObject.SetActive(i < memberLists.Count);
		}

		if(!WrapContent.cachedGameObject.activeSelf)
			WrapContent.cachedGameObject.SetActive(true);
	}

	void OnInitializeMemberList(GameObject go, int wrapIndex, int realIndex)
	{
		// A negative real index maps to a list position, so -4 reads the fifth entry; indices past
		// the list hide the row.
		realIndex = Mathf.Abs(realIndex);
		if(memberLists.Count > realIndex)
		{
			if(!ListMembers[wrapIndex].cachedGameObject.activeSelf)
				ListMembers[wrapIndex].cachedGameObject.SetActive(true);

			ListMembers[wrapIndex].SetData(memberLists[realIndex]);
		}
		else
		{
			if(ListMembers[wrapIndex].cachedGameObject.activeSelf)
				ListMembers[wrapIndex].cachedGameObject.SetActive(false);
		}
	}

}
