using System.Collections.Generic;

/// <summary>
/// One party: the hero seq of each slot (0: empty) and the friends' heroes lent to it.
/// </summary>
public class PartyInfo
{
	public long[] SlotUID = new long[5];
	public List<FriendHeroInfo> PartyFriend = new List<FriendHeroInfo>();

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
}
