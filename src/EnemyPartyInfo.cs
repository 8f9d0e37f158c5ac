using System.Collections.Generic;

/// <summary>
/// The party the next battle is fought against: its hero seq per slot (0: empty), their heroes and Kabbalah.
/// </summary>
public class EnemyPartyInfo
{
	public int iMaxPartyCount = 5;
	public long[] HeroSeq = new long[5];
	public Dictionary<long, HeroInfo> Heroes = new Dictionary<long, HeroInfo>();
	public KabbalahInfo Kabbalah = new KabbalahInfo();

	public long lLeaderHeroSeq;
	public PartyInfo.Formation eFormation;
	// the guild war guard fought and its guild
	public string strUserName = string.Empty;
	public string GuildName = string.Empty;
	public int GuildMarkIndex;
	public int GuildBgIndex;
	public int GuildLineIndex;
	public int GuildColorIndex;
}
