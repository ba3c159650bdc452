/// <summary>
/// Toggles whether a weapon is equipped and replies with code 1 and the new equip state.
/// Unequipping is refused when it would leave no weapon equipped.
/// </summary>
public class SelectWeaponPacket : PacketData
{
	public void send(PrefabManager.WEAPON weapon_id, DataQueue buff)
	{
		buff.Clear();
		WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
		if (!weaponDataByID.isEquip())
		{
			GlobalData.getWeaponHandler().moveEquip(weaponDataByID.getID());
			weaponDataByID.setEquip(true);
		}
		else if (GlobalData.getWeaponHandler().getEquipWeaponCount() > 1)
		{
			GlobalData.getWeaponHandler().moveUnequip(weaponDataByID.getID());
			weaponDataByID.setEquip(false);
		}
		else
		{
			base.sendError(buff, MenuString.loadText(6, 11));
			return;
		}
		buff.Add(1);
		buff.Add(weaponDataByID.isEquip());
		DataStoreHandler.save(null);
	}
}
