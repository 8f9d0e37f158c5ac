using System.Collections.Generic;

/// <summary>
/// The account's parties; party is the one in use.
/// </summary>
public class PartyManager
{
	public List<PartyInfo> listParty = new List<PartyInfo> { new PartyInfo() };
	public int iCurrentParty;

	public PartyInfo party { get { return listParty[iCurrentParty]; } }

	public int GetMaxPartyCount()
	{
		return listParty.Count;
	}

	public PartyInfo GetParty(int index)
	{
		return listParty[index];
	}

	// The party of each battle mode: the story party is the first; another mode's is made on its first use.
	public Dictionary<eBattleMode, int> dicPartyIndex = new Dictionary<eBattleMode, int> { { eBattleMode.STORY, 0 } };

	public void ChangePartyType(eBattleMode mode)
	{
		int i;
		if (!dicPartyIndex.TryGetValue(mode, out i))
		{
			i = dicPartyIndex[mode] = listParty.Count;
			listParty.Add(mode == eBattleMode.ARENACUP ? new PartyInfo(PartyInfo.ArenaCupSlotCount) : new PartyInfo());
		}
		iCurrentParty = i;
	}

	/// <summary>The friends' heroes lent to the party are given back.</summary>
	public void PartyFriendClear()
	{
		party.PartyFriend.Clear();
	}
}
