/// <summary>
/// Sells a card: a card found by id refunds the price type and amount at its class level as a
/// present. The card and its box entry are deleted either way, and the reply is left empty.
/// </summary>
public class SellCardPacket : PacketData
{
	public void send(CardDefine.CARD_ID card_id, DataQueue buff)
	{
		CardSaveData cardData = GlobalData.getCardData();
		CardDataUnit cardDataByCardID = cardData.getCardDataByCardID(card_id);
		if (cardDataByCardID != null)
		{
			int classLevel = cardDataByCardID.getClassLevel();
			int priceType = ChargeData.getCardRefund().getPriceType(classLevel);
			int price = ChargeData.getCardRefund().getPrice(classLevel);
			GlobalData.savePresent(priceType, price);
		}
		// Deletion runs even when no card was found, so an unknown id gets no refund.
		cardData.deleteCardData(card_id);
		cardData.deleteCardBox(card_id);
		buff.Clear();
	}
}
