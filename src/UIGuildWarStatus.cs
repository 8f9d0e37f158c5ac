/*
 * Holds guild-war status records and draws one of them as an attack or defence cell of the status
 * table. GuildWarStatusInfo keeps a total and a set of records keyed by a long, and each Record
 * carries a guild sequence, an attack count and a looted-star count. UIGuildWarStatusTableColumn
 * keeps the record it was given, writes the two counts through localized formats chosen by battle
 * type, and can add that record into a running total.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuildWarStatusTableColumn : MonoBehaviour
{
    public UILabel lbAttackCount;
    public UILabel lbLootingStarCount;

    public UIGuildWarStatusTableRow.BattleType battleType;

    GuildWarStatusInfo.Record _record;

    /// <summary>
    /// A null record shows zeros and leaves nothing for SumRecord to add. Any battle type other
    /// than Attack uses the defence and lost-star texts.
    /// </summary>
    public void SetData(GuildWarStatusInfo.Record record, UIGuildWarStatusTableRow.BattleType battleType)
    {
        this.battleType = battleType;
        this._record = record;
        int attackCount = 0, lootingStarCount = 0;
        if (record != null)
        {
            attackCount = record.attackCount;
            lootingStarCount = record.lootingStarCount;
        }
        if (battleType == UIGuildWarStatusTableRow.BattleType.Attack)
        {
            Utility.Game.sharedSB.Length = 0;
            lbAttackCount.text = Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.StatusBoard_Attack), attackCount).ToString(); 
            Utility.Game.sharedSB.Length = 0;
            lbLootingStarCount.text = Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.StatusBoard_StealStar), lootingStarCount).ToString(); 
        }
        else
        {
            Utility.Game.sharedSB.Length = 0;
            lbAttackCount.text = Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.StatusBoard_Deffence), attackCount).ToString(); 
            Utility.Game.sharedSB.Length = 0;
            lbLootingStarCount.text = Utility.Game.sharedSB.AppendFormat(Localization.Get(LocKeys.StatusBoard_LostStar), lootingStarCount).ToString(); 
        }
    }

    /// <summary>
    /// Adds the stored record into the caller's accumulator; a column that was never given a record
    /// adds nothing. Example: a stored 3 attacks and 5 stars added to a total of 2 and 1 gives 5
    /// and 6.
    /// </summary>
    public void SumRecord(GuildWarStatusInfo.Record record)
    {
        if (_record != null)
        {
            record.attackCount += _record.attackCount;
            record.lootingStarCount += _record.lootingStarCount;
        }
    }
    
    void Start()
    {

    }

    void Update()
    {

    }
}

public class GuildWarStatusInfo
{
    public class Record
    {
        public long guildSequence;

        public int attackCount;
        public int lootingStarCount;

        public Record()
        {
            SetData();
        }

        public Record(long guildSequence, int attackCount, int lootingStarCount)
        {
            SetData(guildSequence, attackCount, lootingStarCount);
        }

        /// <summary>
        /// The default values let the parameterless constructor and Clear reset every field to
        /// zero.
        /// </summary>
        public void SetData(long guildSequence = 0, int attackCount = 0, int lootingStarCount = 0)
        {
            this.guildSequence = guildSequence;
            this.attackCount = attackCount;
            this.lootingStarCount = lootingStarCount;
        }

        public void Clear()
        {
            SetData();
        }
    }

    public long guildSequence;
    public int totalStartCount;
    public Dictionary<long, Record> records;

    public GuildWarStatusInfo()
    {
        guildSequence = 0;
        totalStartCount = 0;
        records = new Dictionary<long, Record>();
    }

    /// <summary>
    /// A null records argument is replaced by an empty dictionary, so records is never null after
    /// either constructor.
    /// </summary>
    public GuildWarStatusInfo(long guildSequence, int totalStartCount, Dictionary<long, Record> records = null)
    {
        this.guildSequence = guildSequence;
        this.totalStartCount = totalStartCount;
        if (records == null)
        {
            records = new Dictionary<long, Record>();
        }
        this.records = records;
    }
}
