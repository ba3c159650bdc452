/// <summary>
/// Unlocks or buys a weapon according to type, then reruns the weapon unlock check and saves. Type
/// 1 unlocks without payment and replies with the weapon id. Type 2 charges the unlock price, free
/// until the tutorial ends, then marks the weapon owned, equips it and updates the achievement.
/// </summary>
public class UnlockWeaponPacket : PacketData
{
	public void send(int type, PrefabManager.WEAPON weapon_id, DataQueue buff)
	{
		int payResult = 1;
		// Any type other than 2 keeps payResult at 1, so no charge is made.
		if (type == 2)
		{
			int weaponIndexByID = WeaponDefine.getWeaponIndexByID(weapon_id);
			int priceType = ChargeData.getWeaponUnlock().getPriceType(weaponIndexByID);
			int price = ChargeData.getWeaponUnlock().getPrice(weaponIndexByID);
			if (GlobalData.getTutorialHandler().isTutorialEnd())
			{
				payResult = GlobalData.calPrice(priceType, price);
			}
			else
			{
				payResult = 1;
			}
		}
		if (buff != null)
		{
			buff.Clear();
		}
		if (payResult == 0)
		{
			// A failed charge writes diamond-shortage error 2001, whatever currency the unlock
			// entry uses.
			base.sendError(buff, 2001, MenuString.loadText(6, 0));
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
		// Types other than 1 and 2 only reply with code 1, leaving the weapon state unchanged.
		if (type == 1)
		{
			weaponDataByID.setState(WeaponDefine.STATE_UNLOCK);
			if (buff != null)
			{
				buff.Add((int)weapon_id);
			}
		}
		else if (type == 2)
		{
			weaponDataByID.setState(WeaponDefine.STATE_HAVE);
			GlobalData.getWeaponHandler().moveEquip(weaponDataByID.getID());
			weaponDataByID.setEquip(true);
			GlobalData.getMissionHandler().setRecordCount(MissionDefine.ID_ACHIEVEMENT_WEAPON, GlobalData.getWeaponHandler().getHaveWeaponCount(), true);
		}
		WeaponUnlockHandler weaponUnlockHandler = new WeaponUnlockHandler();
		if (weaponUnlockHandler != null)
		{
			weaponUnlockHandler.check();
			weaponUnlockHandler.release();
			weaponUnlockHandler = null;
		}
		DataStoreHandler.save(null);
	}
}
