/// <summary>
/// Charges the given price and, on success, writes success code 1 to the reply buffer, adds count
/// card box slots and saves.
/// </summary>
public class BuyCardBoxSocketPacket : PacketData
{
	public void send(int count, int price_type, int price, DataQueue mRecvBuff)
	{
		int payResult = GlobalData.calPrice(price_type, price);
		if (mRecvBuff != null)
		{
			mRecvBuff.Clear();
		}
		if (payResult == 0)
		{
			base.sendError(mRecvBuff, 2001, MenuString.loadText(6, 0));
			return;
		}
		// Results other than 0 or 1 return without writing a reply or adding slots.
		if (payResult != 1)
		{
			return;
		}
		mRecvBuff.Add(1);
		GlobalData.getCardData().calBoxSlotCount(count);
		DataStoreHandler.save(null);
	}
}
