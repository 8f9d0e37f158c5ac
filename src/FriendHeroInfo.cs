/// <summary>
/// Holds a friend's or guild member's hero with its owner UID, hero index, slot and HeroInfo;
/// CompareSlot orders entries by ascending slotNum for List.Sort.
/// </summary>
public class FriendHeroInfo
{
    public FriendHeroInfo.EType type;
    public long ownerUID;
    public int heroIndex;
    public int slotNum;
    public HeroInfo hInfo;

    public static int CompareSlot(FriendHeroInfo f1, FriendHeroInfo f2)
    {
        if (f1.slotNum < f2.slotNum)
        {
            return -1;
        }
        if (f1.slotNum > f2.slotNum)
        {
            return 1;
        }
        return 0;
    }

    public enum EType
    {
        NONE,
        GAME_FREIND,
        GUILD
    }
}
