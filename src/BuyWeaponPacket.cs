/// <summary>
/// Buys a weapon at its level 0 upgrade price, and it is free until the tutorial ends.
/// </summary>
public class BuyWeaponPacket : PacketData
{
	public void send(PrefabManager.WEAPON weapon_id, DataQueue buff)
	{
		int weaponIndexByID = WeaponDefine.getWeaponIndexByID(weapon_id);
		int priceType = ChargeData.getWeaponLevelUp(weaponIndexByID).getPriceType(0);
		int price = ChargeData.getWeaponLevelUp(weaponIndexByID).getPrice(0);
		int num = -1;
		if (!GlobalData.getTutorialHandler().isTutorialEnd())
		{
			num = 1;
		}
		else
		{
			num = GlobalData.calPrice(priceType, price);
		}
		if (buff != null)
		{
			buff.Clear();
		}
		if (num == 0)
		{
			base.sendError(buff, 2002, MenuString.loadText(6, 1));
			return;
		}
		if (num != 1)
		{
			return;
		}
		if (buff != null)
		{
			buff.Add(1);
		}
		WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
		// State 3 marks the weapon as owned. It is equipped at once and the owned weapon count
		// mission is updated.
		weaponDataByID.setState(3);
		GlobalData.getWeaponHandler().moveEquip(weaponDataByID.getID());
		weaponDataByID.setEquip(true);
		GlobalData.getMissionHandler().setRecordCount(26, GlobalData.getWeaponHandler().getHaveWeaponCount(), true);
		DataStoreHandler.save(null);
	}
}
