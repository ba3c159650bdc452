/// <summary>
/// Handles a shop purchase for the diamond, coin or special shop. It reads count, currency, price
/// and charge code from the chosen shop table, then charges; when bReReceive is set it skips the
/// charge and grants anyway. On success it adds diamonds or coins, or for the special shop sets up
/// a membership and its reward mails. It then updates paid-purchase records, reruns the weapon
/// unlock check and saves.
/// </summary>
public class BuyShopItemPacket : PacketData
{
	public void send(int item_type, int index, bool bReReceive, DataQueue mRecvBuff)
	{
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		string text = null;
		int num4 = 0;
		ChargeUnit chargeUnit = null;
		// Type 2 selects the diamond shop, 3 the coin shop and 21 the special shop; any other type
		// leaves chargeUnit null, so num, num2 and num3 stay 0 and text stays null.
		switch (item_type)
		{
		case 2:
			chargeUnit = ChargeData.getDiamondShop();
			break;
		case 3:
			chargeUnit = ChargeData.getCoinShop();
			break;
		default:
			if (item_type == 21)
			{
				chargeUnit = ChargeData.getSpecialShop();
			}
			break;
		}
		if (chargeUnit != null)
		{
			num = chargeUnit.getPriceCount(index);
			num2 = chargeUnit.getPriceType(index);
			num3 = chargeUnit.getPrice(index);
			text = chargeUnit.getChargeCode(index);
		}
		// With bReReceive set, num4 is forced to 1, so the grant happens without any charge.
		if (!bReReceive)
		{
			num4 = GlobalData.calPrice(num2, num3);
		}
		else
		{
			num4 = 1;
		}
		mRecvBuff.Clear();
		if (num4 == 0)
		{
			// Only a failed coin-shop charge writes error 2001; other shop types return with an
			// empty buffer.
			if (item_type == 3)
			{
				base.sendError(mRecvBuff, 2001, MenuString.loadText(6, 0));
			}
			return;
		}
		if (num4 != 1)
		{
			return;
		}
		mRecvBuff.Add(1);
		mRecvBuff.Add(item_type);
		switch (item_type)
		{
		case 2:
			GlobalData.calDiamondCount(num);
			break;
		case 3:
			GlobalData.calCoinCount(num);
			break;
		default:
			if (item_type == 21)
			{
				// Membership expiry comes from Times.getTimeAddTime with the entry's special day
				// value, followed by the index, purchase count and reward mails.
				GlobalData.setMembershipExpiredDate(Times.getTimeAddTime(ChargeData.getSpecialDay(index), 0, 0, 0));
				GlobalData.setMembershipIndex(index);
				GlobalData.addBuyMembershipCount();
				GlobalData.getMailData().add(2, ChargeData.getSpecialDiamond(index), 2, 172800000L);
				GlobalData.getMailData().add(2, ChargeData.getSpecialDiamondDaily(index), 1, 172800000L);
				GlobalData.getMailData().add(20, ChargeData.getSpecialAutoPlayDaily(index), 1, 172800000L);
				// The daily coin mail is added only when its amount is positive; the other mails
				// are added unconditionally.
				if (ChargeData.getSpecialCoinDaily(index) > 0)
				{
					GlobalData.getMailData().add(3, ChargeData.getSpecialCoinDaily(index), 1, 172800000L);
				}
				GlobalData.getMailData().add(11, ChargeData.getSpecialGrenadeDaily(index), 1, 172800000L);
				GlobalData.getMailData().add(16, ChargeData.getSpecialMagazineDaily(index), 1, 172800000L);
				GlobalData.getMailData().add(14, ChargeData.getSpecialExpUpDaily(index), 1, 172800000L);
				GlobalData.addMembershipReceiveCount(1);
			}
			break;
		}
		// Paid-purchase count and date are updated only when the shop entry gave a charge code.
		if (text != null)
		{
			long buyPaidItemCount = GlobalData.getBuyPaidItemCount();
			GlobalData.addBuyPaidItemCount();
			GlobalData.setLastBuyPaidItemDate(Times.getNowTime());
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
