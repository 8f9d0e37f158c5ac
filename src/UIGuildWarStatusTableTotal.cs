/*
 * Draws the totals row, passing the summed attack and defence records to its two cells, which are
 * indexed by BattleType as in each table row.
 */
using UnityEngine;

public class UIGuildWarStatusTableTotal : MonoBehaviour
{ 
    public UIGuildWarStatusTableColumn[] columns;


    public void SetData(GuildWarStatusInfo.Record attackRecord, GuildWarStatusInfo.Record defenceRecord)
    {
        columns[(int)UIGuildWarStatusTableRow.BattleType.Attack].SetData(attackRecord, UIGuildWarStatusTableRow.BattleType.Attack);
        columns[(int)UIGuildWarStatusTableRow.BattleType.Defence].SetData(defenceRecord, UIGuildWarStatusTableRow.BattleType.Defence);
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
