/// <summary>
/// Buys one unit of an item, refusing items already at their cap before charging. If the charge
/// succeeds, it raises the item count, reruns the weapon unlock check, counts the daily upgrade
/// mission for level items, saves, and replies with code 1.
/// </summary>
public class BuyItemPacket : PacketData
{
	public void send(int item_id, int level, DataQueue buff)
	{
		int itemIndex = ItemDefine.getItemIndex(item_id);
		int priceType = ChargeData.getItem().getPriceType(itemIndex);
		int price = 0;
		// Level items cost multiplePrice for the requested level; all other items use the flat
		// table price.
		bool isLevelItem = ItemDefine.isLevelItem(item_id);
		if (isLevelItem)
		{
			price = ChargeData.getItem().multiplePrice(itemIndex, level);
		}
		else
		{
			price = ChargeData.getItem().getPrice(itemIndex);
		}
		// An item that is already at its cap is refused before the payment is taken.
		if (GlobalData.getItemData().isMaxValue(item_id))
		{
			// The two-argument sendError writes error 2000 with message 8 for level items and
			// message 9 for the rest.
			base.sendError(buff, MenuString.loadText(6, isLevelItem ? 8 : 9));
			return;
		}
		// Charging comes after the cap check, so an item at its cap is never charged.
		int payResult = GlobalData.calPrice(priceType, price);
		buff.Clear();
		if (payResult == 0)
		{
			base.sendError(buff, 2002, MenuString.loadText(6, 1));
			return;
		}
		if (payResult != 1)
		{
			return;
		}
		// plusItemValue returning true is the only path that grants the item and replies with
		// success.
		if (GlobalData.getItemData().plusItemValue(item_id, 1))
		{
			WeaponUnlockHandler weaponUnlockHandler = new WeaponUnlockHandler();
			if (weaponUnlockHandler != null)
			{
				weaponUnlockHandler.check();
				weaponUnlockHandler.release();
				weaponUnlockHandler = null;
			}
			if (isLevelItem)
			{
				MissionSaveData missionHandler = GlobalData.getMissionHandler();
				if (missionHandler != null)
				{
					missionHandler.addRecordCount(MissionDefine.ID_DAILY_UPGRADE_ITEM, 1, true);
				}
			}
			DataStoreHandler.save(null);
			buff.Add(1);
			return;
		}
		// When plusItemValue returns false, the reply carries the same cap messages as the early
		// check.
		if (isLevelItem)
		{
			base.sendError(buff, MenuString.loadText(6, 8));
			return;
		}
		base.sendError(buff, MenuString.loadText(6, 9));
	}
}
