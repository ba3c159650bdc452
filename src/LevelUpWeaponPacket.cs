/// <summary>
/// Starts a weapon upgrade. It picks the price by class state, refuses the upgrade when
/// checkUpgradeLevel fails, and charges unless the tutorial is still running. On success it replies
/// with code 1 and stores when the timed level up ends.
/// </summary>
public class LevelUpWeaponPacket : PacketData
{
	public void send(PrefabManager.WEAPON weapon_id, int level, DataQueue buff)
	{
		WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
		int priceType = 0;
		int price = 0;
		// Below CLASS_MAX the price is the level-up table entry for the requested level. At
		// CLASS_MAX, class-up entry 0 is used when the class-up condition holds and entry 1
		// otherwise.
		if (weaponDataByID.getClassLevel() != WeaponDefine.CLASS_MAX)
		{
			int weaponIndex = WeaponDefine.getWeaponIndexByID(weapon_id);
			priceType = ChargeData.getWeaponLevelUp(weaponIndex).getPriceType(level);
			price = ChargeData.getWeaponLevelUp(weaponIndex).getPrice(level);
		}
		else if (GlobalData.getWeaponHandler().isClassUpCondition(weaponDataByID))
		{
			int weaponIndex = WeaponDefine.getWeaponIndexByID(weapon_id);
			priceType = ChargeData.getWeaponClassUp(weaponIndex).getPriceType(0);
			price = ChargeData.getWeaponClassUp(weaponIndex).getPrice(0);
		}
		else
		{
			int weaponIndex = WeaponDefine.getWeaponIndexByID(weapon_id);
			priceType = ChargeData.getWeaponClassUp(weaponIndex).getPriceType(1);
			price = ChargeData.getWeaponClassUp(weaponIndex).getPrice(1);
		}
		// checkUpgradeLevel is evaluated before payment is taken, so a refused upgrade costs nothing.
		if (!weaponDataByID.checkUpgradeLevel())
		{
			if (buff != null)
			{
				buff.Clear();
			}
			base.sendError(buff, MenuString.loadText(6, 8));
			return;
		}
		int payResult = -1;
		TutorialHandler tutorialHandler = TutorialHandler.getInstance();
		// While the tutorial is unfinished the upgrade is free; a null tutorial handler means the
		// price is charged.
		if (tutorialHandler != null && !tutorialHandler.isTutorialEnd())
		{
			payResult = 1;
		}
		else
		{
			payResult = GlobalData.calPrice(priceType, price);
		}
		if (buff != null)
		{
			buff.Clear();
		}
		if (payResult == 0)
		{
			// A failed charge writes coin-shortage error 2002, whatever currency the chosen entry
			// uses.
			base.sendError(buff, 2002, MenuString.loadText(6, 1));
			return;
		}
		if (payResult != 1)
		{
			return;
		}
		if (buff != null)
		{
			buff.Add(1);
		}
		// A granted upgrade sets when the timed level up ends.
		long levelUpEndTime = WeaponDefine.getLevelUpEndTime(weapon_id, weaponDataByID.getLevel());
		weaponDataByID.setLevelUpEndTime(levelUpEndTime);
		DataStoreHandler.save(null);
		DataStoreHandler.save(null);
	}
}
