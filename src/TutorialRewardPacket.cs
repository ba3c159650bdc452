/// <summary>
/// Gives the tutorial weapon. It marks the weapon owned, equips it, moves IZH_43 one place left in
/// the equip order, and sets the weapon achievement to the owned count before saving.
/// </summary>
public class TutorialRewardPacket : PacketData
{
	public void send(PrefabManager.WEAPON weapon_id)
	{
		WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
		weaponDataByID.setState(WeaponDefine.STATE_HAVE);
		GlobalData.getWeaponHandler().moveEquip(weaponDataByID.getID());
		weaponDataByID.setEquip(true);
		if (weapon_id == PrefabManager.WEAPON.IZH_43)
		{
			int moveLeftCount = 1;
			Log.Print("index = " + moveLeftCount);
			// With moveLeftCount fixed at 1, the loop moves the weapon left exactly once.
			for (int i = 0; i < moveLeftCount; i++)
			{
				GlobalData.getWeaponHandler().moveLeft(weaponDataByID.getIndex(), 0);
			}
		}
		GlobalData.getMissionHandler().setRecordCount(MissionDefine.ID_ACHIEVEMENT_WEAPON, GlobalData.getWeaponHandler().getHaveWeaponCount(), true);
		DataStoreHandler.save(null);
	}
}
