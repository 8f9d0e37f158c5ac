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
}
