/// <summary>
/// Buys a weapon at the price in entry 0 of its level-up table; the weapon is free until the
/// tutorial ends. On success it marks the weapon owned, equips it, sets the weapon achievement to
/// the owned count and saves.
/// </summary>
public class BuyWeaponPacket : PacketData
{
	public void send(PrefabManager.WEAPON weapon_id, DataQueue buff)
	{
		int weaponIndexByID = WeaponDefine.getWeaponIndexByID(weapon_id);
		int priceType = ChargeData.getWeaponLevelUp(weaponIndexByID).getPriceType(0);
		int price = ChargeData.getWeaponLevelUp(weaponIndexByID).getPrice(0);
		int payResult = -1;
		if (!GlobalData.getTutorialHandler().isTutorialEnd())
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
		// A failed charge writes coin-shortage error 2002, whatever the weapon's currency.
		if (payResult == 0)
		{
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
		WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
		weaponDataByID.setState(WeaponDefine.STATE_HAVE);
		// moveEquip runs before the equip flag is set on the unit.
		GlobalData.getWeaponHandler().moveEquip(weaponDataByID.getID());
		weaponDataByID.setEquip(true);
		// The achievement is set to the total of owned weapons rather than incremented, so
		// repeated calls do not overcount.
		GlobalData.getMissionHandler().setRecordCount(MissionDefine.ID_ACHIEVEMENT_WEAPON, GlobalData.getWeaponHandler().getHaveWeaponCount(), true);
		DataStoreHandler.save(null);
	}
}
