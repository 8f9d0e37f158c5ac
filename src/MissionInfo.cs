/*
 * Keeps the client's mission state in three nested levels: group sets, groups and missions, each
 * taken from and given back to a static free list through the GetXInstance and Return pairs.
 * Groups enter through AddMissionGroupSet or AddMissionGroup, which index them by group index and
 * track the time-limited ones; set loads also choose which groups go into the display list. Reward
 * replies go to OnReceiveReward, which either marks one mission rewarded or, for a whole-group
 * reward, advances a sequential set and removes the group, pooling it. AddRewardables reads
 * progress from a server JSON result and queues completed mission indexes, while HasNotice
 * combines the new-mission counter with the display list's claimable rewards.
 */
using System;
using System.Collections.Generic;
using ClientNet;

public class MissionInfo
{
    /// <summary>
    /// Written by every OnReceiveReward call, even when the group is unknown, and shared by all
    /// instances.
    /// </summary>
    public static int lastRewardedGroupIndex;
    public static int lastRewardedMissionIndex;
    /// <summary>
    /// Free lists shared by all MissionInfo instances; entries are taken from the front and
    /// appended at the back.
    /// </summary>
    private static List<MissionInfo.MissionGroupSet> _missionGroupSetPool = new List<MissionInfo.MissionGroupSet>();
    private static List<MissionInfo.MissionGroup> _missionGroupPool = new List<MissionInfo.MissionGroup>();
    private static List<MissionInfo.Mission> _missionPool = new List<MissionInfo.Mission>();
    /// <summary>
    /// Group sets keyed by set index; each set also holds its groups and pools them when it is
    /// cleared.
    /// </summary>
    private Dictionary<int, MissionInfo.MissionGroupSet> _groupSets = new Dictionary<int, MissionInfo.MissionGroupSet>();
    /// <summary>
    /// Every loaded group keyed by group index, across all sets, including groups held back from
    /// display.
    /// </summary>
    private Dictionary<int, MissionInfo.MissionGroup> _groups = new Dictionary<int, MissionInfo.MissionGroup>();
    /// <summary>
    /// Display list: a non-sequential set puts every group here regardless of reward state, a
    /// sequential set only its current group.
    /// </summary>
    private List<MissionInfo.MissionGroup> _unrewardedGroups = new List<MissionInfo.MissionGroup>();
    /// <summary>
    /// Groups whose expiredTime is above DateTime.MinValue, scanned by GetExpiredTimeLimitedGroups.
    /// </summary>
    private List<MissionInfo.MissionGroup> _timeLimitedGroups = new List<MissionInfo.MissionGroup>();
    /// <summary>
    /// Any positive value makes HasNotice report true.
    /// </summary>
    public int hasNewMission;
    /// <summary>
    /// Mission indexes queued by AddRewardables; within this class only Clear empties it, and
    /// GetRewardableNotifyBuffer hands out this same list.
    /// </summary>
    private List<int> _missionNeedToNotify = new List<int>();

    /// <summary>
    /// Reuses the first pooled set if there is one, else allocates; the caller holds it until it
    /// goes back through Return.
    /// </summary>
    public static MissionInfo.MissionGroupSet GetMissionGroupSetInstance()
    {
        MissionInfo.MissionGroupSet missionGroupSet = null;
        if (MissionInfo._missionGroupSetPool.Count > 0)
        {
            missionGroupSet = MissionInfo._missionGroupSetPool[0];
            MissionInfo._missionGroupSetPool.RemoveAt(0);
        }
        else
        {
            missionGroupSet = new MissionInfo.MissionGroupSet();
        }
        return missionGroupSet;
    }

    /// <summary>
    /// Clearing the set also pools its groups and their missions; the Contains check keeps one
    /// object from entering the pool twice, at the cost of a linear scan.
    /// </summary>
    public static void Return(MissionInfo.MissionGroupSet groupSet)
    {
        groupSet.Clear();
        if (!MissionInfo._missionGroupSetPool.Contains(groupSet))
        {
            MissionInfo._missionGroupSetPool.Add(groupSet);
        }
    }

    /// <summary>
    /// Same front-of-pool reuse as the set pool.
    /// </summary>
    public static MissionInfo.MissionGroup GetMissionGroupInstance()
    {
        MissionInfo.MissionGroup missionGroup = null;
        if (MissionInfo._missionGroupPool.Count > 0)
        {
            missionGroup = MissionInfo._missionGroupPool[0];
            MissionInfo._missionGroupPool.Remove(missionGroup);
        }
        else
        {
            missionGroup = new MissionInfo.MissionGroup();
        }
        return missionGroup;
    }

    /// <summary>
    /// Clearing pools the group's missions; resMissionGroup and the times stay until the group is
    /// Set again.
    /// </summary>
    public static void Return(MissionInfo.MissionGroup missionGroup)
    {
        missionGroup.Clear();
        if (!MissionInfo._missionGroupPool.Contains(missionGroup))
        {
            MissionInfo._missionGroupPool.Add(missionGroup);
        }
    }

    /// <summary>
    /// Same front-of-pool reuse as the other pools.
    /// </summary>
    public static MissionInfo.Mission GetMissionInstance()
    {
        MissionInfo.Mission mission = null;
        if (MissionInfo._missionPool.Count > 0)
        {
            mission = MissionInfo._missionPool[0];
            MissionInfo._missionPool.RemoveAt(0);
        }
        else
        {
            mission = new MissionInfo.Mission();
        }
        return mission;
    }

    /// <summary>
    /// Only the resource reference is cleared, so index and progress stay until Set overwrites
    /// them.
    /// </summary>
    public static void Return(MissionInfo.Mission mission)
    {
        mission.Clear();
        if (!MissionInfo._missionPool.Contains(mission))
        {
            MissionInfo._missionPool.Add(mission);
        }
    }

    /// <summary>
    /// Returns null rather than throwing for an unknown index.
    /// </summary>
    public MissionInfo.MissionGroup GetMissionGroup(int index)
    {
        if (!this._groups.ContainsKey(index))
        {
            return null;
        }
        return this._groups[index];
    }

    public bool HasMissionGroup(int index)
    {
        return this._groups.ContainsKey(index);
    }

    /// <summary>
    /// A group whose index is already loaded is ignored. A missing set is created directly, not
    /// from the pool, with isSequential left false. Unlike AddMissionGroupSet, this never puts the
    /// group in the display list, so GetMissionGroups does not show it.
    /// </summary>
    public void AddMissionGroup(MissionInfo.MissionGroup group)
    {
        if (this._groups.ContainsKey(group.index))
        {
            return;
        }
        if (!this._groupSets.ContainsKey(group.resMissionGroup.group_set_index))
        {
            this._groupSets.Add(group.resMissionGroup.group_set_index, new MissionInfo.MissionGroupSet { index = group.resMissionGroup.group_set_index });
        }
        this._groupSets[group.resMissionGroup.group_set_index].Add(group);
        this._groups.Add(group.index, group);
        if (group.IsTimeLimited())
        {
            this._timeLimitedGroups.Add(group);
        }
    }

    /// <summary>
    /// Checks the set's own index, not the dictionary key, when skipping sets already loaded.
    /// </summary>
    public void AddMissionGroupSets(Dictionary<int, MissionInfo.MissionGroupSet> groupSets)
    {
        foreach (KeyValuePair<int, MissionInfo.MissionGroupSet> keyValuePair in groupSets)
        {
            if (this._groupSets.ContainsKey(keyValuePair.Value.index))
            {
                continue;
            }
            this.AddMissionGroupSet(keyValuePair.Value);
        }
    }

    /// <summary>
    /// Groups are registered in _groups before the display list is filled, so lookup by index works
    /// for every group in the set, including those held back. A group index already loaded from
    /// another set is not registered again or marked time-limited again, but it can still reach the
    /// display list below.
    /// </summary>
    public void AddMissionGroupSet(MissionInfo.MissionGroupSet groupSet)
    {
        if (this._groupSets.ContainsKey(groupSet.index))
        {
            return;
        }
        this._groupSets.Add(groupSet.index, groupSet);
        List<MissionInfo.MissionGroup> groups = groupSet.GetGroups();
        for (int i = 0; i < groups.Count; i++)
        {
            MissionInfo.MissionGroup missionGroup = groups[i];
            if (!this._groups.ContainsKey(missionGroup.index))
            {
                this._groups.Add(missionGroup.index, missionGroup);
                if (missionGroup.IsTimeLimited())
                {
                    this._timeLimitedGroups.Add(missionGroup);
                }
            }
        }
        // Example: a sequential set sorted as groups 101, 102, 103 with 101 rewarded shows only
        // 102; a non-sequential set shows all three.
        if (!groupSet.isSequential)
        {
            for (int j = 0; j < groups.Count; j++)
            {
                MissionInfo.MissionGroup group = groups[j];
                this._AddGroup(group);
            }
        }
        else
        {
            MissionInfo.MissionGroup firstUnrewardedGroup = groupSet.GetFirstUnrewardedGroup();
            if (firstUnrewardedGroup != null)
            {
                this._AddGroup(firstUnrewardedGroup);
            }
        }
    }

    private void _AddGroup(MissionInfo.MissionGroup group)
    {
        this._unrewardedGroups.Add(group);
    }

    /// <summary>
    /// Orders the display list by ascending GetSortingValue and leaves orderInSet as it is.
    /// </summary>
    public void Sort()
    {
        this._SortGroupList(this._unrewardedGroups, false);
    }

    /// <summary>
    /// Lists of zero or one entry are left unchanged. The comparer subtracts sorting values, so the
    /// smaller value comes first; with setOrder each group's position is also written into
    /// orderInSet.
    /// </summary>
    private void _SortGroupList(List<MissionInfo.MissionGroup> list, bool setOrder = false)
    {
        if (list.Count < 2)
        {
            return;
        }
        list.Sort((MissionInfo.MissionGroup g1, MissionInfo.MissionGroup g2) => g1.resMissionGroup.GetSortingValue() - g2.resMissionGroup.GetSortingValue());
        if (setOrder)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].orderInSet = i;
            }
        }
    }

    public List<MissionInfo.MissionGroup> GetMissionGroups()
    {
        return this._unrewardedGroups;
    }

    public List<MissionInfo.MissionGroup> GetTimeLimitedGroups()
    {
        return this._timeLimitedGroups;
    }

    /// <summary>
    /// Appends to the caller's list without clearing it; a group counts as expired once expiredTime
    /// is at or before AccountInfo.ServerTime.
    /// </summary>
    public void GetExpiredTimeLimitedGroups(List<int> expired)
    {
        for (int i = 0; i < this._timeLimitedGroups.Count; i++)
        {
            MissionInfo.MissionGroup missionGroup = this._timeLimitedGroups[i];
            if (missionGroup.IsTimeOver())
            {
                expired.Add(missionGroup.index);
            }
        }
    }

    /// <summary>
    /// Takes a separate index list because RemoveGroup takes groups out of _timeLimitedGroups;
    /// collecting first with GetExpiredTimeLimitedGroups keeps that list from changing while it is
    /// scanned. Unknown indexes are skipped.
    /// </summary>
    public void RemoveExpiredTimeLimitedGroups(List<int> expired)
    {
        for (int i = 0; i < expired.Count; i++)
        {
            this.RemoveGroup(expired[i]);
        }
    }

    /// <summary>
    /// Counts only the display list, not every loaded group.
    /// </summary>
    public int GetTotalMissionGroupCount()
    {
        return this._unrewardedGroups.Count;
    }

    public void RemoveGroup(int index)
    {
        MissionInfo.MissionGroup missionGroup = this.GetMissionGroup(index);
        if (missionGroup == null)
        {
            return;
        }
        this.Remove(missionGroup);
    }

    /// <summary>
    /// Takes the group out of every index and list and pools it, so the caller must not use it
    /// afterwards. A set left with no groups is dropped and pooled too.
    /// </summary>
    public void Remove(MissionInfo.MissionGroup group)
    {
        if (this._groups.ContainsKey(group.index))
        {
            this._groups.Remove(group.index);
        }
        if (this._groupSets.ContainsKey(group.resMissionGroup.group_set_index))
        {
            MissionInfo.MissionGroupSet missionGroupSet = this._groupSets[group.resMissionGroup.group_set_index];
            missionGroupSet.Remove(group);
            if (missionGroupSet.GetGroupCount() <= 0)
            {
                this._groupSets.Remove(missionGroupSet.index);
                MissionInfo.Return(missionGroupSet);
            }
        }
        this._unrewardedGroups.Remove(group);
        this._timeLimitedGroups.Remove(group);
        MissionInfo.Return(group);
    }

    /// <summary>
    /// A missionIndex of zero or less means the whole group was rewarded; a positive value rewards
    /// one mission inside it. Example: (205, 0) removes group 205, after its successor takes its
    /// display slot when its set is sequential; (205, 7) marks mission 7 of group 205.
    /// </summary>
    public void OnReceiveReward(int groupIndex, int missionIndex)
    {
        MissionInfo.lastRewardedGroupIndex = groupIndex;
        MissionInfo.lastRewardedMissionIndex = missionIndex;
        if (!this.HasMissionGroup(groupIndex))
        {
            return;
        }
        MissionInfo.MissionGroup missionGroup = this.GetMissionGroup(groupIndex);
        if (missionIndex <= 0)
        {
            if (this._groupSets.ContainsKey(missionGroup.resMissionGroup.group_set_index))
            {
                MissionInfo.MissionGroupSet missionGroupSet = this._groupSets[missionGroup.resMissionGroup.group_set_index];
                if (missionGroupSet.isSequential)
                {
                    // Has to run before Remove, since it needs the group's slot in the display
                    // list and Remove pools and clears the group.
                    this._SetNextGroup(missionGroup);
                }
            }
            this.Remove(missionGroup);
        }
        else
        {
            missionGroup.OnReceiveReward(missionIndex);
        }
    }

    /// <summary>
    /// A next index of zero or less, or of a group not loaded, ends the chain. The replacement keeps
    /// the same list slot and the list is then re-sorted.
    /// </summary>
    private void _SetNextGroup(MissionInfo.MissionGroup currentGroup)
    {
        if (currentGroup.resMissionGroup.next_mission_group_index <= 0 || !this.HasMissionGroup(currentGroup.resMissionGroup.next_mission_group_index))
        {
            return;
        }
        int index = this._unrewardedGroups.IndexOf(currentGroup);
        MissionInfo.MissionGroup missionGroup = this.GetMissionGroup(currentGroup.resMissionGroup.next_mission_group_index);
        this._unrewardedGroups[index] = missionGroup;
        this._SortGroupList(this._unrewardedGroups, false);
    }

    /// <summary>
    /// Pooling each set also pools its groups and their missions; hasNewMission and the static
    /// reward indexes are left unchanged.
    /// </summary>
    public void Clear()
    {
        this._missionNeedToNotify.Clear();
        foreach (KeyValuePair<int, MissionInfo.MissionGroupSet> current in this._groupSets)
        {
            MissionInfo.Return(current.Value);
        }
        this._groupSets.Clear();
        this._groups.Clear();
        this._unrewardedGroups.Clear();
        this._timeLimitedGroups.Clear();
    }

    public List<int> GetRewardableNotifyBuffer()
    {
        return this._missionNeedToNotify;
    }

    /// <summary>
    /// Reads the mission_result array; an entry is skipped unless it has a positive mission index,
    /// a mission resource, a loaded group under the resource's group_index and a mission under its
    /// mission_index.
    /// </summary>
    public void AddRewardables(JSONObject json)
    {
        JSONObject field = json.GetField(packet_string.mission_result);
        if (field == null)
        {
            return;
        }
        for (int i = 0; i < field.Count; i++)
        {
            JSONObject result = field[i];
            int iMissionIndex = 0;
            result.GetField(ref iMissionIndex, packet_string.mission_index, null);
            if (iMissionIndex > 0)
            {
                int iProgress = 0;
                result.GetField(ref iProgress, packet_string.mission_progress, null);
                ResMission resMission = Singleton<ResourceManager>.instance.GetMission(iMissionIndex);
                if (resMission != null)
                {
                    MissionInfo.MissionGroup missionGroup = this.GetMissionGroup(resMission.group_index);
                    if (missionGroup != null)
                    {
                        MissionInfo.Mission mission = missionGroup.GetMission(resMission.mission_index);
                        if (mission != null)
                        {
                            // Only progress exactly equal to the target counts: with mission_value
                            // 10, a reported 10 sets progress and queues the index, while 9 or 12
                            // change nothing.
                            if (iProgress == resMission.mission_value)
                            {
                                mission.progress = iProgress;
                                this._missionNeedToNotify.Add(iMissionIndex);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks only the display list, so held-back groups of a sequential set never count; stops at
    /// the first group with a claimable group or mission reward.
    /// </summary>
    public bool HasRewardableMission()
    {
        if (this._unrewardedGroups.Count <= 0)
        {
            return false;
        }
        for (int i = 0; i < this._unrewardedGroups.Count; i++)
        {
            if (this._unrewardedGroups[i].HasRewardableMission())
            {
                return true;
            }
        }
        return false;
    }

    public bool HasTimeLimitedMissionGroup()
    {
        return this._timeLimitedGroups.Count > 0;
    }

    /// <summary>
    /// True for a positive new-mission counter or any claimable reward in the display list.
    /// </summary>
    public bool HasNotice()
    {
        return this.hasNewMission > 0 || true == this.HasRewardableMission();
    }

    /// <summary>
    /// Groups sharing one group_set_index. _groups gives lookup by index and _sortedGroups keeps
    /// display order once Sort has run; isSequential decides whether MissionInfo shows all groups
    /// or only the first unrewarded one.
    /// </summary>
    public class MissionGroupSet
    {
        public int index;
        public bool isSequential;
        private Dictionary<int, MissionInfo.MissionGroup> _groups = new Dictionary<int, MissionInfo.MissionGroup>();
        private List<MissionInfo.MissionGroup> _sortedGroups = new List<MissionInfo.MissionGroup>();

        /// <summary>
        /// Returns false for a null or empty list and changes nothing. The set index is taken from
        /// the first group, duplicate indexes are dropped, and the sequential flag comes from the
        /// resource manager for the lowest-sorted group.
        /// </summary>
        public bool Set(List<MissionInfo.MissionGroup> list)
        {
            if (list == null || list.Count <= 0)
            {
                return false;
            }
            this.index = list[0].resMissionGroup.group_set_index;
            for (int i = 0; i < list.Count; i++)
            {
                this.Add(list[i]);
            }
            this.Sort();
            this.isSequential = Singleton<ResourceManager>.instance.IsSequentialGroupInSet(this._sortedGroups[0].resMissionGroup);
            return true;
        }

        /// <summary>
        /// Appends without sorting again, so Sort must run before GetFirstUnrewardedGroup can rely
        /// on order.
        /// </summary>
        public void Add(MissionInfo.MissionGroup group)
        {
            if (this._groups.ContainsKey(group.index))
            {
                return;
            }
            this._groups.Add(group.index, group);
            this._sortedGroups.Add(group);
        }

        /// <summary>
        /// Null when every group is rewarded or the set is empty.
        /// </summary>
        public MissionInfo.MissionGroup GetFirstUnrewardedGroup()
        {
            for (int i = 0; i < this._sortedGroups.Count; i++)
            {
                MissionInfo.MissionGroup missionGroup = this._sortedGroups[i];
                if (!missionGroup.IsRewarded())
                {
                    return missionGroup;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a successor only inside this set; a next index of zero, or one from another set,
        /// gives null.
        /// </summary>
        public MissionInfo.MissionGroup GetNextGroup(MissionInfo.MissionGroup currentGroup)
        {
            if (!this._groups.ContainsKey(currentGroup.resMissionGroup.next_mission_group_index))
            {
                return null;
            }
            return this._groups[currentGroup.resMissionGroup.next_mission_group_index];
        }

        public MissionInfo.MissionGroup GetGroup(int index)
        {
            if (!this._groups.ContainsKey(index))
            {
                return null;
            }
            return this._groups[index];
        }

        public List<MissionInfo.MissionGroup> GetGroups()
        {
            return this._sortedGroups;
        }

        public int GetGroupCount()
        {
            return this._groups.Count;
        }

        /// <summary>
        /// Null is ignored; the group is also handed back to the pool, which clears its missions.
        /// </summary>
        public void Remove(MissionInfo.MissionGroup group)
        {
            if (group == null)
            {
                return;
            }
            if (this._groups.ContainsKey(group.index))
            {
                this._groups.Remove(group.index);
            }
            this._sortedGroups.Remove(group);
            MissionInfo.Return(group);
        }

        /// <summary>
        /// Pools every group before emptying the collections, so none of them may be used
        /// afterwards.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<int, MissionInfo.MissionGroup> current in this._groups)
            {
                MissionInfo.Return(current.Value);
            }
            this.index = 0;
            this.isSequential = false;
            this._groups.Clear();
            this._sortedGroups.Clear();
        }

        /// <summary>
        /// Ascending GetSortingValue, then orderInSet records each position: groups with values 30,
        /// 10 and 20 get orderInSet 2, 0 and 1.
        /// </summary>
        public void Sort()
        {
            if (this._sortedGroups.Count <= 1)
            {
                return;
            }
            this._sortedGroups.Sort((MissionInfo.MissionGroup g1, MissionInfo.MissionGroup g2) => g1.resMissionGroup.GetSortingValue() - g2.resMissionGroup.GetSortingValue());
            for (int i = 0; i < this._sortedGroups.Count; i++)
            {
                this._sortedGroups[i].orderInSet = i;
            }
        }
    }

    /// <summary>
    /// One mission group's server state joined with its resource row. _missions gives lookup by
    /// index, _totalMissions holds every mission for display, and _unrewardedMissions holds those
    /// not yet rewarded, which decides whether the group reward is claimable.
    /// </summary>
    public class MissionGroup
    {
        /// <summary>
        /// Positive once the group reward has been collected.
        /// </summary>
        public int isRewarded;
        public int index;
        public DateTime startTime;
        /// <summary>
        /// DateTime.MinValue marks a group with no time limit.
        /// </summary>
        public DateTime expiredTime;
        public DateTime rewardedTime;
        public ResMissionGroup resMissionGroup;
        public int orderInSet;
        public bool isNew;
        private Dictionary<int, MissionInfo.Mission> _missions = new Dictionary<int, MissionInfo.Mission>();
        private List<MissionInfo.Mission> _unrewardedMissions = new List<MissionInfo.Mission>();
        private List<MissionInfo.Mission> _totalMissions = new List<MissionInfo.Mission>();

        /// <summary>
        /// Fails and leaves the fields as they were when the resource manager has no group for the
        /// index; otherwise missions are added with duplicate indexes dropped, and already rewarded
        /// ones stay out of the unrewarded list.
        /// </summary>
        public bool Set(List<MissionInfo.Mission> missions, int index, int isRewarded, DateTime startTime, DateTime expiredTime, DateTime rewardedTime)
        {
            this.resMissionGroup = Singleton<ResourceManager>.instance.GetMissionGroup(index);
            if (this.resMissionGroup == null)
            {
                return false;
            }
            this.isRewarded = isRewarded;
            this.index = index;
            this.startTime = startTime;
            this.expiredTime = expiredTime;
            this.rewardedTime = rewardedTime;
            for (int i = 0; i < missions.Count; i++)
            {
                this._AddMission(missions[i]);
            }
            return true;
        }

        /// <summary>
        /// Sorts the live list in place on every call and returns that same list.
        /// </summary>
        public List<MissionInfo.Mission> GetMissions()
        {
            this._totalMissions.Sort(MissionInfo.MissionGroup._CompareMissionState);
            return this._totalMissions;
        }

        public MissionInfo.Mission GetMission(int index)
        {
            if (!this._missions.ContainsKey(index))
            {
                return null;
            }
            return this._missions[index];
        }

        private void _AddMission(MissionInfo.Mission mission)
        {
            if (this._missions.ContainsKey(mission.index))
            {
                return;
            }
            this._missions.Add(mission.index, mission);
            this._totalMissions.Add(mission);
            if (!mission.IsRewarded())
            {
                this._unrewardedMissions.Add(mission);
            }
        }

        public int GetTotalMissionCount()
        {
            return this._missions.Count;
        }

        /// <summary>
        /// Example: 5 missions with 2 still unrewarded gives 3.
        /// </summary>
        public int GetRewardedMissionCount()
        {
            return this._totalMissions.Count - this._unrewardedMissions.Count;
        }

        public bool IsRewarded()
        {
            return this.isRewarded > 0;
        }

        /// <summary>
        /// The IsTimeLimited check matters: an unlimited group's expiredTime is DateTime.MinValue,
        /// which IsTimeOver reports as over.
        /// </summary>
        public bool IsExpired()
        {
            return this.IsTimeLimited() && true == this.IsTimeOver();
        }

        /// <summary>
        /// Uses the server clock from AccountInfo, not the device clock.
        /// </summary>
        public bool IsTimeOver()
        {
            return this.expiredTime <= AccountInfo.ServerTime;
        }

        public bool IsTimeLimited()
        {
            return this.expiredTime > DateTime.MinValue;
        }

        /// <summary>
        /// Claimable once every mission is rewarded, the group reward is still uncollected and the
        /// group has not expired; a group with no missions passes the first test.
        /// </summary>
        public bool CanRequestReward()
        {
            return this._unrewardedMissions.Count <= 0 && !this.IsRewarded() && !this.IsExpired();
        }

        /// <summary>
        /// True for a claimable group reward or for any unrewarded mission whose progress reached
        /// its target.
        /// </summary>
        public bool HasRewardableMission()
        {
            if (this.CanRequestReward())
            {
                return true;
            }
            for (int i = 0; i < this._unrewardedMissions.Count; i++)
            {
                if (this._unrewardedMissions[i].CanRequestReward())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An unknown index is ignored; progress is set to the target so the mission reads as
        /// complete.
        /// </summary>
        public void OnReceiveReward(int missionIndex)
        {
            MissionInfo.Mission mission = this.GetMission(missionIndex);
            if (mission == null)
            {
                return;
            }
            mission.isRewarded = 1;
            mission.progress = mission.resMission.mission_value;
            this._unrewardedMissions.Remove(mission);
        }

        /// <summary>
        /// Pools every mission; resMissionGroup, isRewarded and the times stay until the next Set
        /// overwrites them.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < this._totalMissions.Count; i++)
            {
                MissionInfo.Return(this._totalMissions[i]);
            }
            this._missions.Clear();
            this._unrewardedMissions.Clear();
            this._totalMissions.Clear();
            this.index = 0;
            this.isNew = false;
        }

        private void _SortMissions()
        {
            this._totalMissions.Sort(MissionInfo.MissionGroup._CompareMissionState);
        }

        private void _SortMissionList(List<MissionInfo.Mission> list)
        {
            if (list.Count < 2)
            {
                return;
            }
            list.Sort((MissionInfo.Mission m1, MissionInfo.Mission m2) => m1.resMission.calculatedOrderInGroup - m2.resMission.calculatedOrderInGroup);
        }

        /// <summary>
        /// Locked only when the group's group_mission_type is 1 or more and the mission has a
        /// nonzero prerequisite whose progress is below its target; the prerequisite has to be in
        /// this group, since the dictionary indexer throws for a missing key.
        /// </summary>
        public bool IsMissionLocked(MissionInfo.Mission mission)
        {
            return this.resMissionGroup.group_mission_type >= 1 && mission.resMission.pre_mission_index != 0 && !this._missions[mission.resMission.pre_mission_index].IsRewardable();
        }

        /// <summary>
        /// Unrewarded missions come first, then those whose progress reached the target, then lower
        /// index. Example: A unrewarded and complete, B unrewarded and incomplete, C rewarded sort
        /// as A, B, C.
        /// </summary>
        private static int _CompareMissionState(MissionInfo.Mission lhs, MissionInfo.Mission rhs)
        {
            if (lhs.isRewarded > rhs.isRewarded)
            {
                return 1;
            }
            if (lhs.isRewarded < rhs.isRewarded)
            {
                return -1;
            }
            if (!lhs.IsRewardable() && rhs.IsRewardable())
            {
                return 1;
            }
            if (lhs.IsRewardable() && !rhs.IsRewardable())
            {
                return -1;
            }
            if (lhs.index > rhs.index)
            {
                return 1;
            }
            if (lhs.index < rhs.index)
            {
                return -1;
            }
            return 0;
        }
    }

    /// <summary>
    /// One mission's progress and reward flag joined with its resource row.
    /// </summary>
    public class Mission
    {
        public int progress;
        public int isRewarded;
        public int index;
        public ResMission resMission;

        /// <summary>
        /// Fails and leaves the fields unchanged when the mission resource is missing.
        /// </summary>
        public bool Set(int index, int progress, int isRewarded)
        {
            this.resMission = Singleton<ResourceManager>.instance.GetMission(index);
            if (this.resMission == null)
            {
                return false;
            }
            this.index = index;
            this.progress = progress;
            this.isRewarded = isRewarded;
            return true;
        }

        public bool IsRewarded()
        {
            return this.isRewarded > 0;
        }

        /// <summary>
        /// Progress at or above mission_value counts: for a target of 5, progress 5 or 6 does.
        /// </summary>
        public bool IsRewardable()
        {
            return this.progress >= this.resMission.mission_value;
        }

        public bool CanRequestReward()
        {
            return !this.IsRewarded() && true == this.IsRewardable();
        }

        public void Clear()
        {
            this.resMission = null;
        }
    }
}
