/*
 * Shows star share bars for up to five guilds, sorted by star count from high to low, each with
 * its name, a team colour dot and a fill equal to its stars over the total possible. An optional
 * league label is filled from a localized format.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ClientNet;

public class UIGuildWar_StarShare : MonoBehaviour
{
    [SerializeField] private SimpleSlider[] GuildSliders = new SimpleSlider[5];
    [SerializeField] private UILabel[] GuildNames = new UILabel[5];

    public static readonly string[] DotKeys = new string[]
    {
        "R_b", "G_b", "B_b"
    };

    public UISprite[] SpDot;
    public UILabel LbLeague;


    public void OpenUI(List<GuildCrestInfo> ListGuilds, UIGuildWar.SLeagueInfo GWLeagueInfo)
    {
        // Sorting a copy leaves the caller's list in its order; List.Sort is not stable, so guilds
        // with equal stars can come out in any order.
        List<GuildCrestInfo> listTmp = new List<GuildCrestInfo>(ListGuilds);

        listTmp.Sort((GuildCrestInfo first, GuildCrestInfo second) =>
        {
            if (first.has_star > second.has_star)
                return -1;
            else if (first.has_star < second.has_star)
                return 1;

            return 0;
        });

        int GuildNum = listTmp.Count;
        // Total possible stars: 5 × GuardStarPoint × guild count; e.g. if GuardStarPoint were 3
        // with 4 guilds, 60, and a guild with 15 stars fills 0.25. An empty list is clamped to 1
        // to avoid dividing by zero.
        int TotalPoint = 5 * UIGuildWar.GuardStarPoint * GuildNum;
        if (TotalPoint <= 0)
            TotalPoint = 1;

        for (int i = 0; i < 5; i++)
        {
            if (GuildNum <= i)
            {
                GuildSliders[i].gameObject.SetActive(false);
                continue;
            }

            GuildSliders[i].gameObject.SetActive(true);
            GuildSliders[i].SetSliderValue((float)listTmp[i].has_star / TotalPoint);
            GuildNames[i].text = listTmp[i].name;
            int team_idx = listTmp[i].team_index;
            // team_index picks one of the three dot sprites, so it must be 0 to 2.
            SpDot[i].spriteName = DotKeys[team_idx];
        }

        if (GWLeagueInfo != null)
        {
            // The shared builder is emptied before and after use so no text carries over between
            // callers.
            Utility.Game.sharedSB.Length = 0;
            Utility.Game.sharedSB.AppendFormat(Localization.Get("GW_LeagueFormat"), GWLeagueInfo.league1, Utility.Game.GetGuildWarSquadFormat(GWLeagueInfo.league2));
            LbLeague.text = Utility.Game.sharedSB.ToString();
            LbLeague.cachedGameObject.SetActive(true);
            Utility.Game.sharedSB.Length = 0;
        }
        else
        {
            LbLeague.cachedGameObject.SetActive(false);
        }

        this.gameObject.SetActive(true);
    }

    public void CloseUI()
    {
        this.gameObject.SetActive(false);
    }
}
