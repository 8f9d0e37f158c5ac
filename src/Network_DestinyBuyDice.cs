/*
 * Sends a request to buy dice, then applies the reply to the shared DestinyDiceCtrl. Send puts the
 * dice type, count, language type and event id into the packet and hands this object to
 * NetWorkObject. Recv first copies the dice counts and the free-refresh time into the controller,
 * then rebuilds its event list from event_info. Only after that does it check the result code, so
 * those updates happen even when the reply carries an error. On success it reads crystal info,
 * queues and shows rewardables, calls netCallback and clears the data.
 */
using UnityEngine;
using System;
public class Network_DestinyBuyDice : NetWork_Base
{
    public Network_DestinyBuyDice()
    {
        packet_code = PacketCode.COMM_PROTOCOL_DESTINY_BUY_DICE;
    }

    /// <summary>
    /// Fills this object's packet under fixed keys and passes the object itself to
    /// NetWorkObject.instance.Send. Callers that omit the last two arguments send 8 and 0.
    /// </summary>
    public void Send(int dice_type, int count, int lang_type = 8, int event_id = 0)
    {
        packet.Add(packet_string.dice_type, dice_type);
        packet.Add(packet_string.count, count);
        packet.Add(packet_string.lang_type, lang_type);
        packet.Add(packet_string.event_id, event_id);
        NetWorkObject.instance.Send(this);
    }

    public override void Recv(string Packet)
    {
        JSONObject Root = JSONObject.Create(Packet);

        #region * dice_info Parsing

        JSONObject dice_info_temp = Root.GetField(packet_string.dice_info);
        // dice_info is optional. Without it, the controller keeps its previous counts and free
        // time.
        if (dice_info_temp != null)
        {
            short normal_dice_count = 0;
            dice_info_temp.GetField(ref normal_dice_count, packet_string.normal_dice);
            short odd_dice_count = 0;
            dice_info_temp.GetField(ref odd_dice_count, packet_string.odd_dice);
            short even_dice_count = 0;
            dice_info_temp.GetField(ref even_dice_count, packet_string.even_dice);
            // The three counts go to the controller in a single call, so a reply cannot update one
            // kind of dice while leaving the others stale.
            SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshDiceCount(normal_dice_count, odd_dice_count, even_dice_count);

            // An unreadable refresh time becomes DateTime.MaxValue.
            DateTime dtRefresh_date = DateTime.MinValue;
            string refresh_date_temp = string.Empty;
            // DateTime.TryParse reads the string with the current culture, and a missing or empty
            // refresh_time never parses.
            dice_info_temp.GetField(ref refresh_date_temp, packet_string.refresh_time);
            if (DateTime.TryParse(refresh_date_temp, out dtRefresh_date) == false)
            {
                dtRefresh_date = DateTime.MaxValue;
            }
            SingletonTemplate<DestinyDiceCtrl>.Instance.RefreshDiceFreeTime(dtRefresh_date);
        }

        #endregion

        #region * event_info Parsing

        // The event_ID read from the outer event_info object is shared by every event added below.
        JSONObject event_info_temp = Root.GetField(packet_string.event_info);
        if (event_info_temp != null)
        {
            int event_ID = 0;
            event_info_temp.GetField(ref event_ID, packet_string.event_id);

            JSONObject event_detail_temp = event_info_temp.GetField(packet_string.event_detail);
            if (event_detail_temp != null)
            {
                // The list is cleared only when event_detail is present. A reply with event_info
                // but no event_detail leaves the old events in place.
                SingletonTemplate<DestinyDiceCtrl>.Instance.eventInfo.ClearEventList();
                int iEvent_type = 0;
                int iEvent_subtype = 0;
                // The start and end times are parsed the same way as the refresh time, so an
                // unreadable bound becomes MaxValue rather than failing the whole event.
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
                    // A FreeDice event carries a single event_value, which is passed as the amount
                    // of the one event added.
                    int event_value_temp = 0;
                    event_detail_temp.GetField(ref event_value_temp, packet_string.event_value);
                    SingletonTemplate<DestinyDiceCtrl>.Instance.eventInfo.AddIncDiceEvent(event_ID, dtStart_time, dtEnd_time, event_value_temp);
                }

                // 시작(시작/미션)가산 이벤트
                else if ((DestinyDice.DiceEventType)iEvent_subtype == DestinyDice.DiceEventType.ChageRate)
                {
                    // A ChageRate event adds one special-block event per element of block_info,
                    // all with the same id and time window. A missing or empty array adds none.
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
                            // The position is cast to byte unchecked, so values above 255 wrap;
                            // for example, 260 becomes 4.
                            SingletonTemplate<DestinyDiceCtrl>.Instance.eventInfo.AddSpecialBlockEvent(event_ID, dtStart_time, dtEnd_time, (byte)block_idx, item_idx, rateValue, reward_count);
                        }
                    }
                }
            }
        }
        #endregion

        // This check comes after the dice and event parsing. An error reply therefore still
        // updates the controller, but it returns through ErrorResult without calling netCallback.
        int error = 0;
        Root.GetField(ref error, packet_string.result);
        if (error != (int)ErrorCode.SUCCESS)
        {
            ErrorResult((ErrorCode)error);
            return;
        }

        // Crystal info and rewardables are applied before the callback runs, so the callback sees
        // the updated account.
        RecvNetData.ReadCrystalInfo(Root);

        Singleton<AccountInfo>.instance.AddRewardables(Root);
        Singleton<AccountInfo>.instance.ShowPopupRewardable();

        if (netCallback != null)
        {
            netCallback((ErrorCode)error);
        }
        // ClearData is reached only on the success path, because the error branch returns before
        // it.
        ClearData();
    }
}
