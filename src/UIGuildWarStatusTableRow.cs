/*
 * Draws one guild's row in the status table, made of its crest, its name, an attack cell and a
 * defence cell, and passes totals requests on to the matching cell.
 */
using UnityEngine;

public class UIGuildWarStatusTableRow : MonoBehaviour
{
    /// <summary>
    /// The values double as indexes into uiColumns, so Attack is cell 0 and Defence is cell 1.
    /// </summary>
    public enum BattleType
    {
        Attack,
        Defence,
        End,
    }

    public UIGuildMark uiEmblem;
    public UILabel lbGuildName;

    public UIGuildWarStatusTableColumn[] uiColumns;


    public void SetData(GuildCrestInfo guildInfo, GuildWarStatusInfo.Record attackRecord, GuildWarStatusInfo.Record defenceRecord)
    {
        // A null guild leaves the crest and name unchanged, but the cells are still updated.
        if (guildInfo != null)
        {
            uiEmblem.SetData(guildInfo.mark_index, guildInfo.bg_index, guildInfo.line_index, guildInfo.color_index,
                guildInfo.continent , guildInfo.country_index );
            lbGuildName.text = guildInfo.name;
        }

        uiColumns[(int)BattleType.Attack].SetData(attackRecord, BattleType.Attack);
        uiColumns[(int)BattleType.Defence].SetData(defenceRecord, BattleType.Defence);
    }

    public void SumRecord(GuildWarStatusInfo.Record record, UIGuildWarStatusTableRow.BattleType battleType)
    {
        uiColumns[(int)battleType].SumRecord(record);
    }

}
