/// <summary>
/// Uses one gacha ticket at price type 17 or 18 when the player has one, and otherwise the gacha
/// price table.
/// </summary>
public class BuyGachaPacket : PacketData
{
	public void send(int gacha_type, DataQueue buff)
	{
		int num = 0;
		int num2 = 0;
		if (gacha_type == 1 && GlobalData.getCardTicketCount() > 0)
		{
			num = 17;
			num2 = 1;
		}
		else if (gacha_type == 2 && GlobalData.getCardPremiumTicketCount() > 0)
		{
			num = 18;
			num2 = 1;
		}
		else
		{
			int id = 0;
			if (gacha_type == 1)
			{
				id = 0;
			}
			else if (gacha_type == 2)
			{
				id = 1;
			}
			num = ChargeData.getGacha().getPriceType(id);
			num2 = ChargeData.getGacha().getPrice(id);
		}
		int num3 = GlobalData.calPrice(num, num2);
		buff.Clear();
		if (num3 == 0)
		{
			// Type 2 is reported as short of diamonds and type 3 as short of coins; other types
			// return with an empty buffer.
			if (num == 2)
			{
				base.sendError(buff, 2001, MenuString.loadText(6, 0));
			}
			else if (num == 3)
			{
				base.sendError(buff, 2002, MenuString.loadText(6, 1));
			}
			return;
		}
		if (num3 != 1)
		{
			return;
		}
		buff.Add(1);
		buff.Add(gacha_type);
		buff.Add(num);
		GlobalData.getMissionHandler().addRecordCount(3, 1, true);
		DataStoreHandler.save(null);
	}
}
