/// <summary>
/// Prepares a game start by spending one of each consumable the mode uses. Each consumable spent
/// counts once toward mission record 4. For a boss game it records the start time, for a coin bonus
/// game it resets the bonus play counter, and it then saves.
/// </summary>
public class GameStartPacket : PacketData
{
	public void send(GameDefine.GAMETYPE game_type, int area_index, int stage_index, DataQueue buff)
	{
		if (buff != null)
		{
			buff.Clear();
		}
		MissionSaveData missionHandler = GlobalData.getMissionHandler();
		ItemDataUnit itemData = GlobalData.getItemData();
		// Items 6 and 8 are spent in every mode except coin bonus, and only when at least one is
		// held; item 9 is spent only in stage games.
		if (game_type != GameDefine.GAMETYPE.COINBONUS && itemData.get(6) > 0)
		{
			itemData.calItemValue(6, -1);
			if (missionHandler != null)
			{
				missionHandler.addRecordCount(4, 1, true);
			}
		}
		if (game_type != GameDefine.GAMETYPE.COINBONUS && itemData.get(8) > 0)
		{
			itemData.calItemValue(8, -1);
			if (missionHandler != null)
			{
				missionHandler.addRecordCount(4, 1, true);
			}
		}
		if (game_type == GameDefine.GAMETYPE.STAGE && itemData.get(9) > 0)
		{
			itemData.calItemValue(9, -1);
			if (missionHandler != null)
			{
				missionHandler.addRecordCount(4, 1, true);
			}
		}
		if (game_type == GameDefine.GAMETYPE.BOSS)
		{
			GlobalData.getBossHandler().startBoss(Times.getNowTime());
		}
		if (game_type == GameDefine.GAMETYPE.COINBONUS)
		{
			GlobalData.setBonusPlayCount(0);
		}
		DataStoreHandler.save(null);
	}
}
