/// <summary>
/// Class level 104 switches from the level up price to the class up price. Entry 0 is used when the
/// class up condition holds and entry 1 when it does not.
/// </summary>
public class LevelUpWeaponPacket : PacketData
{
	public void send(PrefabManager.WEAPON weapon_id, int level, DataQueue buff)
	{
		WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
		int priceType = 0;
		int num = 0;
		if (weaponDataByID.getClassLevel() != 104)
		{
			int weaponIndexByID = WeaponDefine.getWeaponIndexByID(weapon_id);
			priceType = ChargeData.getWeaponLevelUp(weaponIndexByID).getPriceType(level);
			num = ChargeData.getWeaponLevelUp(weaponIndexByID).getPrice(level);
		}
		else if (GlobalData.getWeaponHandler().isClassUpCondition(weaponDataByID))
		{
			int weaponIndexByID2 = WeaponDefine.getWeaponIndexByID(weapon_id);
			priceType = ChargeData.getWeaponClassUp(weaponIndexByID2).getPriceType(0);
			num = ChargeData.getWeaponClassUp(weaponIndexByID2).getPrice(0);
		}
		else
		{
			int weaponIndexByID3 = WeaponDefine.getWeaponIndexByID(weapon_id);
			priceType = ChargeData.getWeaponClassUp(weaponIndexByID3).getPriceType(1);
			num = ChargeData.getWeaponClassUp(weaponIndexByID3).getPrice(1);
		}
		bool flag = weaponDataByID.checkUpgradeLevel();
		if (!flag)
		{
			if (buff != null)
			{
				buff.Clear();
			}
			base.sendError(buff, MenuString.loadText(6, 8));
			return;
		}
		int num2 = -1;
		TutorialHandler instance = TutorialHandler.getInstance();
		if (instance != null && !instance.isTutorialEnd())
		{
			num2 = 1;
		}
		else
		{
			num2 = GlobalData.calPrice(priceType, num);
		}
		if (buff != null)
		{
			buff.Clear();
		}
		if (num2 == 0)
		{
			base.sendError(buff, 2002, MenuString.loadText(6, 1));
			return;
		}
		if (num2 != 1)
		{
			return;
		}
		if (buff != null)
		{
			buff.Add(1);
		}
		// checkUpgradeLevel is evaluated before payment is taken, so a refused upgrade costs nothing.
		// A granted upgrade sets when the timed level up ends.
		if (flag)
		{
			long levelUpEndTime = WeaponDefine.getLevelUpEndTime(weapon_id, weaponDataByID.getLevel());
			weaponDataByID.setLevelUpEndTime(levelUpEndTime);
			DataStoreHandler.save(null);
			DataStoreHandler.save(null);
			return;
		}
		base.sendError(buff, MenuString.loadText(6, 8));
	}
}
