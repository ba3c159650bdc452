/// <summary>
/// Starts a weapon repair: it charges a price derived from the weapon's repair rate and level. On
/// success it replies with code 1 and then the weapon id, stores the repair end time and saves.
/// </summary>
public class RepairWeaponPacket : PacketData
{
	public void send(PrefabManager.WEAPON weapon_id, DataQueue buff)
	{
		int payResult = 1;
		WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
		float repairRate = WeaponDefine.getRepairRate(weapon_id);
		int level = weaponDataByID.getLevel();
		int repairPriceType = WeaponDefine.getRepairPriceType(weapon_id);
		// The price and the end time both use the same repair rate and current level.
		int repairPrice = WeaponDefine.getRepairPrice(weapon_id, repairRate, level);
		payResult = GlobalData.calPrice(repairPriceType, repairPrice);
		buff.Clear();
		// A failed charge writes coin-shortage error 2002.
		if (payResult == 0)
		{
			base.sendError(buff, 2002, MenuString.loadText(6, 1));
			return;
		}
		if (payResult != 1)
		{
			return;
		}
		buff.Add(1);
		long repairEndTime = WeaponDefine.getRepairEndTime(weapon_id, repairRate, level);
		Log.Print("repair_time = " + repairEndTime);
		weaponDataByID.setRepairEndTime(repairEndTime);
		buff.Add((int)weapon_id);
		DataStoreHandler.save(null);
	}
}
