/// <summary>
/// Collects attendance rewards from every card in the ready state. Each reward is mailed with kind
/// and amount from the card's id, class level and level. The card's state is then reset and the
/// data saved.
/// </summary>
public class GetAttendanceRewardPacket : PacketData
{
	public void send(DataQueue buff)
	{
		buff.Clear();
		CardSaveData cardData = GlobalData.getCardData();
		MailSaveData mailData = GlobalData.getMailData();
		int cardCount = cardData.getCardCount();
		int type = 0;
		int count = 0;
		CardDefine.CARD_ID cardID = (CardDefine.CARD_ID)0;
		int classLevel = 0;
		int level = 0;
		for (int i = 0; i < cardCount; i++)
		{
			CardDataUnit cardDataByIndex = cardData.getCardDataByIndex(i);
			if (cardDataByIndex.getState() == CardDefine.STATE_ATTENDANCE_READY)
			{
				cardID = cardDataByIndex.getCardID();
				classLevel = cardDataByIndex.getClassLevel();
				level = cardDataByIndex.getLevel();
				type = CardDefine.getRewardType(cardID);
				count = CardDefine.getRewardCount(cardID, classLevel, level);
				mailData.add(type, count, 8, 172800000L);
				// Resetting to STATE_INIT makes a second call skip this card, so each ready card
				// mails its reward once.
				cardDataByIndex.setState(CardDefine.STATE_INIT);
			}
		}
		DataStoreHandler.save(null);
	}
}
