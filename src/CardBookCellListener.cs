/// <summary>
/// Told when a card of the card book is touched.
/// </summary>
public interface CardBookCellListener {
	void onCardBookWindowOpen(CardDefine.CARD_ID card_id);
}
