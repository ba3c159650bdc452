/// <summary>
/// Charges an amount of a currency and, on success, saves and replies with code 1.
/// </summary>
public class ChargePacket : PacketData
{
	public void send(int charge_type, int charge_price, DataQueue buff)
	{
		int payResult = GlobalData.calPrice(charge_type, charge_price);
		buff.Clear();
		if (payResult == 0)
		{
			// The error id is 2001 only for diamonds; any other currency sends error id 0.
			int id = 0;
			if (charge_type == AssetDefine.TYPE_DIAMOND)
			{
				id = 2001;
			}
			base.sendError(buff, id, MenuString.loadText(6, 0));
			return;
		}
		if (payResult != 1)
		{
			return;
		}
		DataStoreHandler.save(null);
		buff.Add(1);
	}
}
