/// <summary>
/// Stores a card id in a card box slot and replies with code 1, the slot used and the card id.
/// </summary>
public class SaveCardBoxPacket : PacketData
{
	public void send(int slot_index, CardDefine.CARD_ID card_id, DataQueue buff)
	{
		CardSaveData cardData = GlobalData.getCardData();
		buff.Clear();
		// A slot index of -1 picks the first empty slot; when there is none, error 2000 is written
		// and nothing is stored.
		if (slot_index == -1)
		{
			slot_index = cardData.getEmptyCardBoxIndex();
			if (slot_index == -1)
			{
				base.sendError(buff, 2000, MenuString.loadText(6, 59));
				return;
			}
		}
		cardData.setCardBoxID(slot_index, card_id);
		buff.Add(1);
		buff.Add(slot_index);
		buff.Add((int)card_id);
		DataStoreHandler.save(null);
	}
}
