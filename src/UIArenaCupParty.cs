using UnityEngine;

/// <summary>
/// The winners cup's party screen (eUI.UI_ARENA_CUP_PARTY): the party screen with the cup's own party, whose
/// slots after the fifth are reserves that GameController_ArenaCup brings in when a hero falls. The cup party
/// starts as the story party; a tap on a reserve slot puts in the next hero not in the party, after the last
/// one none.
/// </summary>
public class UIArenaCupParty : UIPartyMng
{
	public UIButton BtReserve1;
	public UIButton BtReserve2;

	void Start()
	{
		BtReserve1.onClick.Add(new EventDelegate(() => OnClick_Reserve(5)));
		BtReserve2.onClick.Add(new EventDelegate(() => OnClick_Reserve(6)));
	}

	public override void OpenUI()
	{
		PartyManager pm = Singleton<AccountInfo>.instance.PartyManager;
		PartyInfo story = pm.GetParty(pm.dicPartyIndex[eBattleMode.STORY]);
		pm.ChangePartyType(eBattleMode.ARENACUP);
		if (pm.party.GetLeaderHeroUID() <= 0)
		{
			for (int i = 0; i < story.GetSlotCount(); ++i)
				pm.party.AddPartySlot(i, story.GetPartySlotUID(i));
			pm.party.lLeaderHeroUID = story.lLeaderHeroUID;
			pm.party.eFormation = story.eFormation;
		}
		base.OpenUI();
	}

	/// <summary>The other party screens use the story party.</summary>
	public override void CloseUI(bool bDontDestroy)
	{
		Singleton<AccountInfo>.instance.PartyManager.ChangePartyType(eBattleMode.STORY);
		base.CloseUI(bDontDestroy);
	}

	void OnClick_Reserve(int iSlot)
	{
		PartyInfo party = Singleton<AccountInfo>.instance.PartyManager.party;
		long lCurrent = party.GetPartySlotUID(iSlot);
		long lNext = 0;
		bool bPassed = lCurrent <= 0;
		foreach (long uid in Singleton<AccountInfo>.instance.Heroes.Keys)
		{
			if (uid == lCurrent)
				bPassed = true;
			else if (bPassed && System.Array.IndexOf(party.SlotUID, uid) < 0)
			{
				lNext = uid;
				break;
			}
		}
		party.AddPartySlot(iSlot, lNext);
		base.OpenUI();
	}
}
