/// <summary>
/// Told when a card slot is touched.
/// </summary>
public interface CardSlotListener {
	void onCardSlotClick(int slot_index);
}
