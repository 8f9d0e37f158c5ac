/// <summary>
/// The reward of one cup round: crystals and soulstones.
/// </summary>
public class ArenaCupRewardItem
{
	public int iCrystal;
	public int iSoulstoneCnt;

	public ArenaCupRewardItem(int crystal, int soulstoneCnt)
	{
		iCrystal = crystal;
		iSoulstoneCnt = soulstoneCnt;
	}
}
