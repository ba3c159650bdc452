/// <summary>
/// Records the area and stage being rewarded, stores that stage's reward id and count, clears the
/// reply and saves.
/// </summary>
public class SaveRewardStagePacket : PacketData
{
	public void send(int area_index, int stage_index, DataQueue buff)
	{
		GlobalData.getStageHandler().setRewardAreaStageIndex(area_index, stage_index);
		RewardSaveData.saveReward(StageDefine.getStageRewardID(area_index, stage_index), StageDefine.getStageRewardCount(area_index, stage_index));
		buff.Clear();
		DataStoreHandler.save(null);
	}
}
