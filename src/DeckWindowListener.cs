/// <summary>
/// Told which button of the card deck window was pressed.
/// </summary>
public interface DeckWindowListener {
	void onClosebuttonClick();
	void onSellButtonClick(CardDefine.CARD_ID card_id);
	void onEquipButtonClick(CardDefine.CARD_ID card_id);
}
