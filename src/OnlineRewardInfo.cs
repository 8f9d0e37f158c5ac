/*
 * Holds the online reward stage, time, claim flag and per-index counts; RefreshNextDay reopens
 * only the claim flag.
 */
using System.Collections.Generic;

public class OnlineRewardInfo
{
    public int reward_stage;
    public int reward_time;
    public bool is_rewarded;
    public Dictionary<int, int> index_count = new Dictionary<int, int>();
    public static bool bInitialized = false;

    public void RefreshNextDay()
    {
        this.is_rewarded = false;
    }

    /// <summary>
    /// Also resets stage and time; the static bInitialized is left unchanged.
    /// </summary>
    public void Clear()
    {
        this.reward_stage = 0;
        this.is_rewarded = false;
        this.reward_time = 0;
        this.index_count.Clear();
        this.index_count = null;
    }
}
