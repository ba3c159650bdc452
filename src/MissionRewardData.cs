/*
 * Pairs a mission's state, index and id with a RewardDataUnit built from a reward type and count,
 * and returns them through getters.
 */
using UnityEngine;

public class MissionRewardData
{
    /// <summary>
    /// Plain ints copied in by set; release leaves them unchanged.
    /// </summary>
    private int iMissionState;
    private int iMissionIndex;
    private int iMissionID;
    private RewardDataUnit mRewardData;

    /// <summary>
    /// This form sets mission state and index to 0.
    /// </summary>
    public MissionRewardData(int mission_id, int reward_type, int reward_count)
    {
        set(0, 0, mission_id, reward_type, reward_count);
    }
    public MissionRewardData(int mission_state, int mission_index, int mission_id, int reward_type, int reward_count)
    {
        set(mission_state, mission_index, mission_id, reward_type, reward_count);
    }

    public void set(int mission_state, int mission_index, int mission_id, int reward_type, int reward_count)
    {
        iMissionState = mission_state;
        iMissionIndex = mission_index;
        iMissionID = mission_id;
        // Each set call builds a new RewardDataUnit from the given type and count.
        mRewardData = new RewardDataUnit().alloc(reward_type, reward_count);
    }
    public void release()
    {
        if (mRewardData != null)
        {
            mRewardData.release();
            mRewardData = null;
        }
    }
    public int getMissionState()
    {
        return iMissionState;
    }
    public int getMissionIndex()
    {
        return iMissionIndex;
    }
    public int getMissionID()
    {
        return iMissionID;
    }
    public RewardDataUnit getRewardData()
    {
        return mRewardData;
    }
    public int getRewardType()
    {
        // After release the reward getters return 0 and getRewardData returns null.
        if (mRewardData != null)
        {
            return mRewardData.getRewardType();
        }
        return 0;
    }
    public int getRewardCount()
    {
        if (mRewardData != null)
        {
            return mRewardData.getRewardCount();
        }
        return 0;
    }
}
