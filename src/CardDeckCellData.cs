/*
 * Holds one deck cell: the slot's index in the deck, the card id, and whether to draw it dimmed; a
 * tap on the cell reports the deck index.
 */
using UnityEngine;

public class CardDeckCellData{
    public CardDefine.CARD_ID iCardID { get; set; }
	public bool isDark { get;set; }
    public int iDeckIndex { get; set; }

    public CardDeckCellData(int deck_index, CardDefine.CARD_ID card_id, bool is_dark)
    {
        iDeckIndex = deck_index;
        iCardID = card_id;
        isDark = is_dark;
    }
}
