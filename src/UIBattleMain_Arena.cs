/*
 * Shows the arena battle HUD's last hit and the result window through one static current instance.
 * Init registers the instance, parents it under the UI camera and hides the result window and lock
 * button. OnDestroy unregisters it, so hits reported before Init or after destruction are dropped.
 */
using UnityEngine;

/// <summary>
/// The arena's battle screen (prefab BattleRoot_Arena): the last hit, the lock-screen button, and the result window.
/// </summary>
public class UIBattleMain_Arena : MonoBehaviour
{
	/// <summary>
	/// Set by Init and cleared in OnDestroy only while it still points to this instance, so
	/// destroying an older screen keeps a newer screen's registration.
	/// </summary>
	static UIBattleMain_Arena s_Current;

	public GameObject HUD;
	public UILabel lbLastHit;
	public GameObject btnLockScreen;
	public GameObject ResultWindow;
	public UILabel lbResult;
	public UILabel lbMultiKill;
	public UILabel lbTotalKill;
	public UILabel lbDied;
	public UIButton btnResultOk;
	public long[] ResultHeroSeqs = new long[0];

	/// <summary>The hit shown on the screen: the damage, or Miss for an evaded one.</summary>
	public static void UnitTakeDamage(Unit Attacker, Unit Victim, float fDamage, bool bCrit, bool bEvasion, bool bPiercing, Skill sk, float fOrigDamage)
	{
		if (s_Current == null)
			return;
		// Evasion takes precedence over a crit. RoundToInt rounds halves to even, so 12.5 damage
		// with a crit shows "12!".
		s_Current.lbLastHit.text = bEvasion ? Localization.Get("Battle_Miss") : string.Format(bCrit ? "{0}!" : "{0}", Mathf.RoundToInt(fDamage));
	}

	public void Init()
	{
		s_Current = this;
		// false keeps the local position, rotation and scale rather than the world ones under the
		// new parent.
		transform.SetParent(GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera).transform, false);
		ResultWindow.SetActive(false);
		btnLockScreen.SetActive(false);
		btnResultOk.onClick.Add(new EventDelegate(() => GameController.gc.ReturnLobby()));
	}

	void OnDestroy()
	{
		if (s_Current == this)
			s_Current = null;
	}

	public void OpenUI()
	{
		gameObject.SetActive(true);
		HUD.SetActive(true);
	}

	public void CloseUI()
	{
		gameObject.SetActive(false);
	}

	public void ClearBattleUI()
	{
		HUD.SetActive(false);
		btnLockScreen.SetActive(false);
	}

	public void SetActiveButton_LockScreen()
	{
		btnLockScreen.SetActive(true);
	}

	public void OpenResultWindow(int iMultiKill, int iTotalKill, bool bVictory, int iDiedCount, long[] heroSeqs)
	{
		gameObject.SetActive(true);
		ResultWindow.SetActive(true);
		lbResult.text = Localization.Get(bVictory ? "Arena_Victory" : "Arena_Defeat");
		lbMultiKill.text = iMultiKill.ToString();
		lbTotalKill.text = iTotalKill.ToString();
		lbDied.text = iDiedCount.ToString();
		// Stores the caller's array reference.
		ResultHeroSeqs = heroSeqs;
	}
}
