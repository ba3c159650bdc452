/// <summary>
/// Told the result of receiving a mission reward.
/// </summary>
public interface MissionCellListener {
	void onRewardRecvResult(MissionDataUnit mission_data, int result, int reward_type, int reward_count);
}
