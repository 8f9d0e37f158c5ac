/*
 * Sends a roll of one die and applies the result to the shared DestinyDiceCtrl. Recv parses dice
 * counts, the free-refresh time and the event list exactly as the buy reply does, before the
 * result check. On success it moves the piece by the rolled spot and refreshes the landing block.
 * It then pushes up to three kinds of reward (arrival, start-pass and block-mission) into the
 * controller, reads key, battle-stone and gold values, adds rewardables and calls netCallback. The
 * local temp_Info is shared by the three reward sections and is reset after each push.
 */
using UnityEngine;
using System;
public class Network_DestinyRollDice : NetWork_Base
{
    public Network_DestinyRollDice()
    {
        packet_code = PacketCode.COMM_PROTOCOL_DESTINY_ROLL_DICE;
    }

    /// <summary>
    /// Unlike the buy request, this sends no count, so each request is one roll.
    /// </summary>
    public void Send(int dice_type, int lang_type = 8, int event_id = 0)
    {
        packet.Add(packet_string.dice_type, dice_type);
        packet.Add(packet_string.lang_type, lang_type);
        packet.Add(packet_string.event_id, event_id);
        NetWorkObject.instance.Send(this);
    }

    /// <summary>
    /// The parse order matters: dice and event state are applied first, the result is checked next,
    /// and roll effects and account values are applied only on success.
    /// </summary>
    public override void Recv(string Packet)
    {
        JSONObject Root = JSONObject.Create(Packet);

        #region * dice_info Parsing

        JSONObject dice_info_temp = Root.GetField(packet_string.dice_info);
        if (dice_info_temp != null)
        {
            short normal_dice_count = 0;
            dice_info_temp.GetField(ref normal_dice_count, packet_string.normal_dice);
            short odd_dice_count = 0;
            dice_info_temp.GetField(ref odd_dice_count, packet_string.odd_dice);
            short even_dice_count = 0;
            dice_info_temp.GetField(ref even_dice_count, packet_string.even_dice);
            SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshDiceCount(normal_dice_count, odd_dice_count, even_dice_count);

            DateTime freeTime = DateTime.MinValue;
            string sFreeTime = string.Empty;
            dice_info_temp.GetField(ref sFreeTime, packet_string.refresh_time);
            // A failed parse leaves MaxValue as the free time, the same as in the buy reply.
            if (DateTime.TryParse(sFreeTime, out freeTime) == false)
            {
                freeTime = DateTime.MaxValue;
            }
            SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshDiceFreeTime(freeTime);
        }

        #endregion

        #region * event_info Parsing

        JSONObject event_info_temp = Root.GetField(packet_string.event_info);
        if (event_info_temp != null)
        {
            int event_ID = 0;
            event_info_temp.GetField(ref event_ID, packet_string.event_id);

            JSONObject event_detail_temp = event_info_temp.GetField(packet_string.event_detail);
            if (event_detail_temp != null)
            {
                SingletonTemplate<DestinyDiceCtrl>.Instance.eventInfo.ClearEventList();
                // Caches the event info object after clearing it, so the adds below target the
                // list that was just emptied.
                var diceEventInfo = SingletonTemplate<DestinyDiceCtrl>.Instance.eventInfo;
                int iEvent_type = 0;
                int iEvent_subtype = 0;
                DateTime dtStart_time = DateTime.MinValue;
                DateTime dtEnd_time = DateTime.MinValue;

                event_detail_temp.GetField(ref iEvent_type, packet_string.event_type);
                event_detail_temp.GetField(ref iEvent_subtype, packet_string.event_subtype);

                string datetime_temp = string.Empty;
                event_detail_temp.GetField(ref datetime_temp, packet_string.start_time);
                if (DateTime.TryParse(datetime_temp, out dtStart_time) == false)
                {
                    dtStart_time = DateTime.MaxValue;
                }
                datetime_temp = string.Empty;
                event_detail_temp.GetField(ref datetime_temp, packet_string.end_time);
                if (DateTime.TryParse(datetime_temp, out dtEnd_time) == false)
                {
                    dtEnd_time = DateTime.MaxValue;
                }

                // 주사위 이벤트
                if ((DestinyDice.DiceEventType)iEvent_subtype == DestinyDice.DiceEventType.FreeDice)
                {
                    int event_value_temp = 0;
                    event_detail_temp.GetField(ref event_value_temp, packet_string.event_value);
                    diceEventInfo.AddIncDiceEvent(event_ID, dtStart_time, dtEnd_time, event_value_temp);
                }
                // 시작(시작/미션)가산 이벤트
                else if ((DestinyDice.DiceEventType)iEvent_subtype == DestinyDice.DiceEventType.ChageRate)
                {
                    JSONObject BlockArr = event_detail_temp.GetField(packet_string.block_info);
                    if (BlockArr != null)
                    {
                        for (int i = 0; i < BlockArr.Count; i++)
                        {
                            int block_idx = 0;
                            int item_idx = 0;
                            int rateValue = 0;
                            int reward_count = 0;

                            BlockArr[i].GetField(ref block_idx, packet_string.position);
                            BlockArr[i].GetField(ref item_idx, packet_string.item_index);
                            BlockArr[i].GetField(ref rateValue, packet_string.event_value);
                            BlockArr[i].GetField(ref reward_count, packet_string.reward_count);
                            diceEventInfo.AddSpecialBlockEvent(event_ID, dtStart_time, dtEnd_time, (byte)block_idx, item_idx, rateValue, reward_count);
                        }
                    }
                }
            }
        }
        #endregion

        // When the result is an error, dice and event state have already been updated, but no
        // movement, rewards or currency changes are applied.
        int error = 0;
        Root.GetField(ref error, packet_string.result);
        if (error != (int)ErrorCode.SUCCESS)
        {
            ErrorResult((ErrorCode)error);
            return;
        }

        #region * roll_result Parsing

        // Without roll_result the piece does not move and no rewards are pushed. Key, stone and
        // gold values are still read below.
        JSONObject roll_result_temp = Root.GetField(packet_string.roll_result);
        if (roll_result_temp != null)
        {
            int iDice_spot = 0;
            int iPosition = 0;
            int iBetting_rate = 0;

            int iArrivalItem_idx = 0;
            int iArrivalBmsg = 0;

            int iStartItem_idx = 0;
            int iStartBmsg = 0;

            int iBlockItem_idx = 0;
            int iBlockBmsg = 0;

            roll_result_temp.GetField(ref iDice_spot, packet_string.dice_spot);
            roll_result_temp.GetField(ref iPosition, packet_string.position);
            roll_result_temp.GetField(ref iBetting_rate, packet_string.betting_rate);

            // MoveTo runs before RefreshBlockInfo, which receives the landing position and betting
            // rate.
            SingletonTemplate<DestinyDiceCtrl>.Instance.MoveTo(iDice_spot);
            // The position is cast to short unchecked, so values above 32767 wrap.
            SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshBlockInfo((short)iPosition, true, iBetting_rate);

            // Each section sets temp_Info back to null after pushing, so a later section that
            // builds no ItemInfo pushes null instead of an earlier section's item.
            ItemInfo temp_Info = null;

            // 개인 기달성 보상 확인중
            JSONObject arrive_reward_temp = roll_result_temp.GetField(packet_string.arrive_reward);
            if (arrive_reward_temp != null)
            {
                arrive_reward_temp.GetField(ref iArrivalItem_idx, packet_string.item_index);
                arrive_reward_temp.GetField(ref iArrivalBmsg, packet_string.bmsg);

                // 기달성, 겜스토리 이벤트 시 추가되는 데이터
                int iArriveEventID = 0;
                arrive_reward_temp.GetField(ref iArriveEventID, packet_string.event_id);

                // A positive bmsg pushes the arrival's own item_index with bmsg as the count,
                // flagged true and without an ItemInfo. With a bmsg of 0, only the reward array
                // below is pushed.
                if (iArrivalBmsg > 0)
                {
                    SingletonTemplate<DestinyDiceCtrl>.Instance.PushRewardItem(DestinyDiceCtrl.ERewardType.ArrivalPoint, iArrivalItem_idx, iArrivalBmsg, true, null);
                }

                JSONObject reward_temp = arrive_reward_temp.GetField(packet_string.reward);
                if (reward_temp != null)
                {
                    // Each reward element is pushed separately with count 1, flag false and a
                    // freshly built ItemInfo. For example, a bmsg of 2 plus two reward elements
                    // gives three pushes.
                    for (int i = 0, base_max = reward_temp.Count; i < base_max; i++)
                    {
                        int iItemType = 0;
                        reward_temp[i].GetField(ref iItemType, packet_string.item_type);
                        JSONObject item_info = reward_temp[i].GetField(packet_string.item_info);
                        // GetItemIndex and RecvItem both read the same item_info: one gives the
                        // index for the push, the other the ItemInfo object.
                        var itemIdx = RecvNetData.GetItemIndex((ResItem.eType)iItemType, item_info);
                        temp_Info = RecvNetData.RecvItem((ResItem.eType)iItemType, item_info);
                        SingletonTemplate<DestinyDiceCtrl>.Instance.PushRewardItem(DestinyDiceCtrl.ERewardType.ArrivalPoint, itemIdx, 1, false, temp_Info);
                        temp_Info = null;
                    }
                }
            }

            // 시작(시작/미션) 보상 확인중
            JSONObject start_pass_reward_temp = roll_result_temp.GetField(packet_string.start_pass_reward);
            // The start-pass section always makes exactly one push. item_index is the fallback
            // index, replaced by the reward's index when a reward object is present.
            if (start_pass_reward_temp != null)
            {
                start_pass_reward_temp.GetField(ref iStartItem_idx, packet_string.item_index);
                start_pass_reward_temp.GetField(ref iStartBmsg, packet_string.bmsg);

                int itemIdx = iStartItem_idx;
                // A bmsg of 1 or more marks the reward as static. For example, a bmsg of 0 gives
                // false, so RecvItem builds an ItemInfo; a bmsg of 3 gives true, so null is
                // pushed.
                bool isStatic = iStartBmsg >= 1 ? true : false;

                JSONObject Reward_temp = start_pass_reward_temp.GetField(packet_string.reward);
                if (Reward_temp != null)
                {
                    int iItemType = 0;
                    Reward_temp.GetField(ref iItemType, packet_string.item_type);
                    JSONObject item_info = Reward_temp.GetField(packet_string.item_info);
                    itemIdx = RecvNetData.GetItemIndex((ResItem.eType)iItemType, item_info);
                    if (isStatic == false)
                    {
                        temp_Info = RecvNetData.RecvItem((ResItem.eType)iItemType, item_info);
                    }
                }
                // When no reward object is present, the push uses the raw item_index with a null
                // ItemInfo, whatever isStatic is.
                SingletonTemplate<DestinyDiceCtrl>.Instance.PushRewardItem(DestinyDiceCtrl.ERewardType.StartingPoint, itemIdx, 1, isStatic, temp_Info);
                temp_Info = null;
            }

            // 미션 보상 확인중
            JSONObject block_reward_temp = roll_result_temp.GetField(packet_string.block_reward);
            // The block-mission reward follows the same rules as the start-pass reward but is
            // pushed as ERewardType.BlockMission.
            if (block_reward_temp != null)
            {
                block_reward_temp.GetField(ref iBlockItem_idx, packet_string.item_index);
                block_reward_temp.GetField(ref iBlockBmsg, packet_string.bmsg);

                int itemIdx = iBlockItem_idx;
                bool isStatic = iBlockBmsg >= 1 ? true : false;

                JSONObject Reward_temp = block_reward_temp.GetField(packet_string.reward);
                if (Reward_temp != null)
                {
                    int iItemType = 0;
                    Reward_temp.GetField(ref iItemType, packet_string.item_type);
                    JSONObject item_info = Reward_temp.GetField(packet_string.item_info);
                    itemIdx = RecvNetData.GetItemIndex((ResItem.eType)iItemType, item_info);
                    if (isStatic == false)
                    {
                        temp_Info = RecvNetData.RecvItem((ResItem.eType)iItemType, item_info);
                    }
                }
                SingletonTemplate<DestinyDiceCtrl>.Instance.PushRewardItem(DestinyDiceCtrl.ERewardType.BlockMission, itemIdx, 1, isStatic, temp_Info);
                temp_Info = null;
            }


        }
        #endregion

        // Key, stone and gold info are read only after SUCCESS. Unlike the buy handler, no reward popup
        // is shown here.
        RecvNetData.ReadGameKeyInfo(Root);
        RecvNetData.ReadBattleStoneInfo(Root);
        Root.GetField(ref Singleton<AccountInfo>.instance.account.Gold, packet_string.now_gold);

        // Rewardables are added to the account after gold is written, and before netCallback sees
        // the result.
        Singleton<AccountInfo>.instance.AddRewardables(Root);

        if (netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        // ClearData runs only on the success path.
        ClearData();
    }
}
