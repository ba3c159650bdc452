/// <summary>
/// Pays for one gacha draw by spending a held ticket of the matching kind first and the price table
/// otherwise. On success it replies with code 1, the draw type and the currency used, then counts
/// the daily gacha mission and saves.
/// </summary>
public class BuyGachaPacket : PacketData
{
	public void send(int gacha_type, DataQueue buff)
	{
		int priceType = 0;
		int price = 0;
		if (gacha_type == 1 && GlobalData.getCardTicketCount() > 0)
		{
			priceType = AssetDefine.TYPE_TICKET;
			price = 1;
		}
		else if (gacha_type == 2 && GlobalData.getCardPremiumTicketCount() > 0)
		{
			priceType = AssetDefine.TYPE_PREMIUM_TICKET;
			price = 1;
		}
		else
		{
			// With no ticket, type 1 reads price table entry 0 and type 2 reads entry 1; any other
			// type keeps entry 0.
			int id = 0;
			if (gacha_type == 1)
			{
				id = 0;
			}
			else if (gacha_type == 2)
			{
				id = 1;
			}
			priceType = ChargeData.getGacha().getPriceType(id);
			price = ChargeData.getGacha().getPrice(id);
		}
		int payResult = GlobalData.calPrice(priceType, price);
		buff.Clear();
		if (payResult == 0)
		{
			// A failed charge writes error 2001 for diamonds or 2002 for coins; any other
			// currency, such as a ticket, leaves the cleared buffer empty.
			if (priceType == AssetDefine.TYPE_DIAMOND)
			{
				base.sendError(buff, 2001, MenuString.loadText(6, 0));
			}
			else if (priceType == AssetDefine.TYPE_COIN)
			{
				base.sendError(buff, 2002, MenuString.loadText(6, 1));
			}
			return;
		}
		if (payResult != 1)
		{
			return;
		}
		buff.Add(1);
		buff.Add(gacha_type);
		buff.Add(priceType);
		GlobalData.getMissionHandler().addRecordCount(MissionDefine.ID_DAILY_BUY_GACHA, 1, true);
		DataStoreHandler.save(null);
	}
}
