/// <summary>
/// Grants the level-up bonus for a level: a coin present from LevelUpHandler, plus a reply of code
/// 1 and whether that level opens a card box. It then reruns the weapon unlock check, stamps the
/// level-up time, saves and releases the handler.
/// </summary>
public class SaveLevelupBonusPacket : PacketData
{
	public void send(int level, DataQueue buff)
	{
		GlobalData.getCardData();
		LevelUpHandler levelUpHandler = new LevelUpHandler();
		int rewardCoinCount = levelUpHandler.getRewardCoinCount(level);
		GlobalData.savePresent(AssetDefine.TYPE_COIN, rewardCoinCount);
		bool opensCardBox = levelUpHandler.isOpenCardBox(level);
		buff.Clear();
		buff.Add(1);
		buff.Add(opensCardBox);
		WeaponUnlockHandler weaponUnlockHandler = new WeaponUnlockHandler();
		if (weaponUnlockHandler != null)
		{
			weaponUnlockHandler.check();
			weaponUnlockHandler.release();
			weaponUnlockHandler = null;
		}
		GlobalData.setLastLevelUpDate(Times.getNowTime());
		DataStoreHandler.save(null);
		// The handler is released only after its reward and card box values have been read.
		levelUpHandler.release();
	}
}
