/*
 * Fixed values for one day's attendance reward: day index, reward type, count, and a state that
 * DailyScrollViewMgr sets to -1, 0 or 1 by comparing the day with today's index.
 */
using UnityEngine;

public class DailyCellData{

	private int iIndex = 0;
	private int iRewardType = 0;
	private int iRewardCount = 0;
	private int iState = 0;

	public DailyCellData(int index, int reward_type, int reward_count, int state)
	{
		iIndex = index;
		iRewardType = reward_type;
		iRewardCount = reward_count;
		iState = state;
	}

	public int getIndex()
	{
		return iIndex;
	}

	public int getRewardType()
	{
		return iRewardType;
	}

	public int getRewardCount()
	{
		return iRewardCount;
	}

	public int getState()
	{
		return iState;
	}
}
