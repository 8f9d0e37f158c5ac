using System.Collections.Generic;

/// <summary>
/// One party: the hero seq of each slot (0: empty) and the friends' heroes lent to it.
/// </summary>
public class PartyInfo
{
	/// <summary>Five heroes take the field and two wait in reserve (GameController_ArenaCup: slot 5 and up).</summary>
	public const int ArenaCupSlotCount = 7;

	public long[] SlotUID = new long[5];
	public List<FriendHeroInfo> PartyFriend = new List<FriendHeroInfo>();

	public PartyInfo()
	{
	}

	public PartyInfo(int iSlotCount)
	{
		SlotUID = new long[iSlotCount];
	}

	public int GetSlotCount()
	{
		return SlotUID.Length;
	}

	/// <summary>With bOwnedOnly a seq that is none of the account's heroes reads as empty (0).</summary>
	public long GetPartySlotUID(int slot, bool bOwnedOnly)
	{
		long uid = SlotUID[slot];
		if (bOwnedOnly && !Singleton<AccountInfo>.instance.Heroes.ContainsKey(uid))
			return 0;
		return uid;
	}

	/// <summary>Front: slots at points 5-9, Back: 10-14 (see GameController_Arena.FindSpawnPointAreaBySlot).</summary>
	public enum Formation { Front, Back }

	public Formation eFormation;
	public long lLeaderHeroUID;

	/// <summary>Only the account's own heroes count.</summary>
	public long GetPartySlotUID(int slot)
	{
		return GetPartySlotUID(slot, true);
	}

	/// <summary>The leader, or the first hero of the party when none is set.</summary>
	public long GetLeaderHeroUID()
	{
		for (int i = 0; lLeaderHeroUID <= 0 && i < SlotUID.Length; ++i)
			if (SlotUID[i] > 0)
				return SlotUID[i];
		return lLeaderHeroUID;
	}

	public Formation GetFormation()
	{
		return eFormation;
	}

	public void RemoveAllSlot()
	{
		for (int i = 0; i < SlotUID.Length; ++i)
			SlotUID[i] = 0;
	}

	public void AddPartySlot(int slot, long uid)
	{
		SlotUID[slot] = uid;
	}
}
