/// <summary>
/// Adds a received card to the collection. A card whose id is already held merges its experience
/// into an upgradeable copy, and otherwise mails a fixed compensation. It then reruns the weapon
/// unlock check, replies with code 1 and saves.
/// </summary>
public class SaveCardDataPacket : PacketData
{
	public void send(CardDataUnit card_data, DataQueue buff)
	{
		CardSaveData cardData = GlobalData.getCardData();
		buff.Clear();
		if (cardData.hasCardDataByCardID(card_data.getCardID()))
		{
			CardDataUnit ableUpgradeCardData = cardData.getAbleUpgradeCardData(card_data.getCardID());
			if (ableUpgradeCardData != null)
			{
				ableUpgradeCardData.addExp(card_data.getTotalExp());
			}
			else
			{
				// When every held copy of this id has no upgrade room, a mail of kind 3 with
				// amount 1000 is sent in place of the card.
				GlobalData.getMailData().add(3, 1000, 11, 172800000L);
			}
		}
		else
		{
			cardData.add(card_data);
			// Mission 27 counts only the first time a card id is opened.
			if (!cardData.isOpenedCard(card_data.getCardID()))
			{
				cardData.setOpendCardCard(card_data.getCardID());
				GlobalData.getMissionHandler().addRecordCount(27, 1, true);
			}
		}
		WeaponUnlockHandler weaponUnlockHandler = new WeaponUnlockHandler();
		if (weaponUnlockHandler != null)
		{
			weaponUnlockHandler.check();
			weaponUnlockHandler.release();
			weaponUnlockHandler = null;
		}
		buff.Add(1);
		DataStoreHandler.save(null);
	}
}
