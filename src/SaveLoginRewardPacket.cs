/// <summary>
/// Delivers a login reward. The reply of code 1 and the reward type is written first. Mailable
/// types are mailed. Types 50 and 51 grant a specific weapon directly, which is owned, equipped and
/// counted toward mission 26. Other types change nothing but are still saved.
/// </summary>
public class SaveLoginRewardPacket : PacketData
{
	public void send(int reward_type, int reward_count, DataQueue buff)
	{
		if (buff != null)
		{
			buff.Clear();
		}
		buff.Add(1);
		buff.Add(reward_type);
		MailSaveData mailData = GlobalData.getMailData();
		if (mailData.checkAbleRecv(reward_type))
		{
			mailData.add(reward_type, reward_count, 3, 172800000L);
		}
		else if (reward_type == 51 || reward_type == 50)
		{
			// Type 51 grants weapon 12 and type 50 weapon 19.
			PrefabManager.WEAPON id = (PrefabManager.WEAPON)((reward_type == 51) ? 12 : 19);
			WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(id);
			weaponDataByID.setState(3);
			GlobalData.getWeaponHandler().moveEquip(weaponDataByID.getID());
			weaponDataByID.setEquip(true);
			if (reward_type == 50)
			{
				// Only type 50's weapon is moved left in the equip order.
				GlobalData.getWeaponHandler().moveLeft(weaponDataByID.getIndex(), 1);
			}
			GlobalData.getMissionHandler().setRecordCount(26, GlobalData.getWeaponHandler().getHaveWeaponCount(), true);
		}
		DataStoreHandler.save(null);
	}
}
