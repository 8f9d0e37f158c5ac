using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle screen of the modes without one of their own (prefab BattleRoot).
/// </summary>
public class UIBattleMain : MonoBehaviour
{
	public void Init()
	{
		transform.SetParent(GameObject.FindGameObjectWithTag(Singleton_StringKeys.UICamera).transform, false);
		InitModes();
	}

	public void OpenUI()
	{
		gameObject.SetActive(true);
	}

	public void CloseUI()
	{
		gameObject.SetActive(false);
	}

	// The modes' screen: a skill button for each hero of the party, the round, the boss's gauge and the result window.
	public UILabel BattleRound;
	public Animator FxStart;
	public UIButton[] Skills = new UIButton[0];
	public GameObject BossHUD;
	public UISlider sdBossHP;
	public UILabel lbBossLines;
	public GameObject ResultWindow;
	public UILabel lbResultArea;
	public UILabel lbResultDied;
	public UIButton btnResultOk;
	public long[] ResultHeroSeqs = new long[0];
	Unit boss;
	int iBossLines;

	void InitModes()
	{
		ResultWindow.SetActive(false);
		BossHUD.SetActive(false);
		btnResultOk.onClick.Add(new EventDelegate(() => GameController.gc.ReturnLobby()));
		PartyInfo party = Singleton<AccountInfo>.instance.PartyManager.party;
		List<UIButton> list = new List<UIButton>();
		for (int i = 0; i < party.GetSlotCount(); ++i)
		{
			long uid = party.GetPartySlotUID(i);
			if (uid <= 0)
				continue;
			UIButton bt = new GameObject("Skill_" + list.Count).AddComponent<UIButton>();
			bt.transform.SetParent(transform, false);
			bt.onClick.Add(new EventDelegate(() => UseSkill(uid)));
			list.Add(bt);
		}
		Skills = list.ToArray();
	}

	/// <summary>A skill button: the hero's ultimate, when it can be used now.</summary>
	void UseSkill(long uid)
	{
		Unit ut = GameController.gc.MyUnit.Find(u => u.heroInfo.uid == uid);
		if (ut != null && ut.UltimateSkill != null && ut.UltimateSkill.IsUsable())
			ut.UltimateSkill.Action();
	}

	void Update()
	{
		GameController gc = GameController.gc;
		if (gc != null)
			BattleRound.text = string.Format(Localization.Get(LocKeys.BattleRoundNum), gc.CurrentArea + 1, gc.MaxArea + 1);
		if (boss == null)
			return;
		float f = (float)(boss.GetHP() / boss.GetMaxHP()) * iBossLines;
		int iLeft = Mathf.CeilToInt(f);
		sdBossHP.value = iLeft > 0 ? f - (iLeft - 1) : 0f;
		lbBossLines.text = "x" + iLeft;
	}

	/// <summary>The boss's gauge, its HP split into iLines bars; null hides it.</summary>
	public void SetBoss(Unit ut, int iLines)
	{
		boss = ut;
		iBossLines = Mathf.Max(1, iLines);
		BossHUD.SetActive(ut != null);
	}

	/// <summary>The areas cleared of the map's, the heroes for the reward cards, the deaths; its button goes back to the lobby.</summary>
	public void OpenResultWindow(ResMap map, int iClearArea, int iMaxArea, long[] heroSeqs, int iDied)
	{
		ResultWindow.SetActive(true);
		lbResultArea.text = string.Format("{0}/{1}", iClearArea, iMaxArea);
		lbResultDied.text = iDied.ToString();
		ResultHeroSeqs = heroSeqs;
	}
}
