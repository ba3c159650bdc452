/*
 * Holds one mission record and the listener that a mission cell notifies after a reward claim; the
 * cell reads both back through the getters.
 */
using UnityEngine;

public class MissionCellData
{
    private MissionDataUnit mData;
    private MissionCellListener mListener;

    public void setMissionDataUnit(MissionDataUnit data)
    {
        mData = data;
    }

    public MissionDataUnit getMissionData()
    {
        return mData;
    }

    public void SetHomeworkUnitListener(MissionCellListener listener)
    {
        mListener = listener;
    }

    public MissionCellListener getHomeworkUnitListener()
    {
        return mListener;
    }
}
