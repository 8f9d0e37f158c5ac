using System;
using System.Collections.Generic;

/// <summary>
/// The destiny temple's board state: dice counts, the piece's block, bets on blocks, the rewards of the
/// last moves (shown by the temple screen) and the running dice events.
/// </summary>
public class DestinyDiceCtrl
{
	public enum ERewardType
	{
		ArrivalPoint,
		StartingPoint,
		BlockMission,
	}

	public class RewardItem
	{
		public ERewardType type;
		public int iItemIndex;
		public int iCount;
		/// <summary>A fixed reward of the board: no item of its own (info is null).</summary>
		public bool bStatic;
		public ItemInfo info;
	}

	public class DiceEvent
	{
		public int iEventID;
		public DestinyDice.DiceEventType type;
		public DateTime dtStart;
		public DateTime dtEnd;
		public int iValue;
		public byte block;
		public int iItemIndex;
		public int iRewardCount;
	}

	public class DiceEventInfo
	{
		public List<DiceEvent> listEvent = new List<DiceEvent>();

		public void ClearEventList()
		{
			listEvent.Clear();
		}

		public void AddIncDiceEvent(int eventId, DateTime start, DateTime end, int value)
		{
			listEvent.Add(new DiceEvent { iEventID = eventId, type = DestinyDice.DiceEventType.FreeDice, dtStart = start, dtEnd = end, iValue = value });
		}

		public void AddSpecialBlockEvent(int eventId, DateTime start, DateTime end, byte block, int itemIdx, int rate, int rewardCount)
		{
			listEvent.Add(new DiceEvent { iEventID = eventId, type = DestinyDice.DiceEventType.ChageRate, dtStart = start, dtEnd = end, block = block, iItemIndex = itemIdx, iValue = rate, iRewardCount = rewardCount });
		}
	}

	public const int BlockCount = 20;

	public short sNormalDice;
	public short sOddDice;
	public short sEvenDice;
	public DateTime dtFreeDice;
	public int iPosition;
	public int iLastDiceSpot;
	/// <summary>Betting rate by block; a block with no bet has none.</summary>
	public Dictionary<short, int> DicBlockRate = new Dictionary<short, int>();
	public List<RewardItem> listReward = new List<RewardItem>();
	public DiceEventInfo eventInfo = new DiceEventInfo();

	public void RefreshBlockInfo(short position, bool bBetting, int bettingRate)
	{
		if (bBetting && bettingRate > 0)
			DicBlockRate[position] = bettingRate;
		else
			DicBlockRate.Remove(position);
	}

	public void RefreshDiceCount(short normal, short odd, short even)
	{
		sNormalDice = normal;
		sOddDice = odd;
		sEvenDice = even;
	}

	public void RefreshDiceFreeTime(DateTime dtFree)
	{
		dtFreeDice = dtFree;
	}

	/// <summary>The piece goes diceSpot blocks on, round the board; the rewards of the move start empty.</summary>
	public void MoveTo(int diceSpot)
	{
		iLastDiceSpot = diceSpot;
		iPosition = (iPosition + diceSpot) % BlockCount;
		listReward.Clear();
	}

	public void PushRewardItem(ERewardType type, int itemIndex, int count, bool isStatic, ItemInfo info)
	{
		listReward.Add(new RewardItem { type = type, iItemIndex = itemIndex, iCount = count, bStatic = isStatic, info = info });
	}
}
