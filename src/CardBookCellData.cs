/*
 * Holds one card-book cell: card id, class level, level, whether to draw it dimmed, and the
 * listener to call when the cell is tapped. Values are set only in the constructor and only read
 * afterwards.
 */
using UnityEngine;

public class CardBookCellData
{
    private CardDefine.CARD_ID iCardID;
    private int iCardClassLevel;
    private int iCardLevel;
    private bool bDark;
    /// <summary>
    /// May be null; CardBookCellMgr checks it before calling.
    /// </summary>
    private CardBookCellListener mCardBookCellListener;

    public CardBookCellData(CardDefine.CARD_ID card_id, int card_class_level, int card_level, bool is_dark, CardBookCellListener listener) {
        iCardID = card_id;
        iCardClassLevel = card_class_level;
        iCardLevel = card_level;
        bDark = is_dark;
        mCardBookCellListener = listener;
    }

    public CardDefine.CARD_ID getCardID() {
        return iCardID;
    }

    public int getCardClassLevel()
    {
        return iCardClassLevel;
    }

    public int getCardLevel() {
        return iCardLevel;
    }

    public bool isCardDark() {
        return bDark;
    }

    public CardBookCellListener getCardBookCellListener() {
        return mCardBookCellListener;
    }
}
