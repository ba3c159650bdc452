/// <summary>
/// Mails the reward of every card in state 1, sized by its class level and level, then puts the
/// card back to state 0 so it is paid only once.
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
		int num = 0;
		int num2 = 0;
		for (int i = 0; i < cardCount; i++)
		{
			CardDataUnit cardDataByIndex = cardData.getCardDataByIndex(i);
			if (cardDataByIndex.getState() == 1)
			{
				cardID = cardDataByIndex.getCardID();
				num = cardDataByIndex.getClassLevel();
				num2 = cardDataByIndex.getLevel();
				type = CardDefine.getRewardType(cardID);
				count = CardDefine.getRewardCount(cardID, num, num2);
				mailData.add(type, count, 8, 172800000L);
				cardDataByIndex.setState(0);
			}
		}
		DataStoreHandler.save(null);
	}
}
