/// <summary>
/// Charges the price for finishing a weapon wait and writes the reply into buff. After clearing
/// buff it gets a result from GlobalData.calPrice. On 1 it writes 1, runs repair on the weapon
/// timer when type is 1 (level-up otherwise), writes the weapon id and saves. On 0 it sends error
/// 2001. Any other result leaves buff empty.
/// </summary>
public class WaitingFinishPacket : PacketData
{
    public void send(int type, PrefabManager.WEAPON weapon_id, int price_type, int price, DataQueue buff)
    {
        WeaponDataUnit weaponDataByID = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
        int state = 1;
        int weaponIndexByID = WeaponDefine.getWeaponIndexByID(weapon_id);
        state = GlobalData.calPrice(price_type, price);
        buff.Clear();
        if (state != 0)
        {
            if (state == 1)
            {
                buff.Add(1);
                WeaponTimerHandler component = MainHandlerMgr.getInstance().gameObject.GetComponent<WeaponTimerHandler>();
                if (type == 1)
                {
                    component.repairProc(weaponDataByID);
                }
                else
                {
                    component.levelupProc(weaponDataByID);
                }
                buff.Add((int)weapon_id);

                DataStoreHandler.save();
                return;
            }
        }
        else
        {
            base.sendError(buff, 2001, MenuString.loadText(MenuString.eINDEX.TEXT_ERR_CODE_2001, MenuString.eID.ERR));
        }

    }
}
