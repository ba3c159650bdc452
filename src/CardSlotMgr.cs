/*
 * Builds the row of five card box slots for the card page. For each slot it picks an open view or
 * a locked view, based on the saved card data. Every slot board gets its own index and the page's
 * listener, so clicks go back to the page.
 */
using UnityEngine;

public class CardSlotMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject SlotBoardPrefab;

    private CardSaveData mCardSaveData;

    private int iSlotCount;

    private GameObject[] mSlotBoard;
	
    void Awake()
    {
        // This is a fixed slot count: makeCardSlot builds exactly this many boards, and mSlotBoard
        // is sized to match.
        iSlotCount = 5;

        mSlotBoard = new GameObject[iSlotCount];

        mCardSaveData = GlobalData.getCardData();
    }

    /// <summary>
    /// This needs Awake to have run first, because it reads mCardSaveData, and CardPageMgr
    /// activates the board before calling it.
    /// </summary>
    public void makeCardSlot(CardSlotListener listener)
    {
        GameObject slot_layout = MainHandlerMgr.GetTransformInChildren(gameObject, "SlotLayoutGroup").gameObject;

        for (int i = 0; i < iSlotCount; ++i)
        {
            mSlotBoard[i] = Instantiate(SlotBoardPrefab, slot_layout.transform);
            mSlotBoard[i].SetActive(true);

            SlotBoardMgr slot_board = mSlotBoard[i].GetComponent<SlotBoardMgr>();

            slot_board.setSlotIndex(i);
            slot_board.setCardSlotListener(listener);

            // Slots below the owned box slot count are open. For an open slot with no card, the
            // deck label is shown and the explain text is null.
            if (i < mCardSaveData.getBoxSlotCount())
            {
                CardDataUnit card_data = GlobalData.getCardData().getCardDataByCardID(mCardSaveData.getCardBoxID(i));
                if (card_data != null)
                {
                    slot_board.setCard(card_data);
                }
                else
                {
                    slot_board.setCardDeckLabelActive(true);
                }
                slot_board.setLockImageActive(false);
                slot_board.setExplainActive(true);

                string text = null;
                if(card_data != null)
                {
                    text = MenuString.getCardText(card_data.getCardID(), card_data.getClassLevel(), card_data.getLevel());
                }
                slot_board.setExplainText(text);
            }
            else
            {
                slot_board.setLockImageActive(true);
                slot_board.setCardDeckLabelActive(false);

                ChargeUnit charge_unit = ChargeData.getCardBoxSocket();

                // Locked slots show the opening level for index i from CardDefine in green rich
                // text, and the price from the card box socket charge table.
                string str_open_level = string.Format("<Color=green>{0}</color> 级开放", CardDefine.getCardSocketOpen(i));
                string str_price = MenuString.getAssetString(charge_unit.getPriceType(i), charge_unit.getPrice(i));

                slot_board.setExplainActive(true);
                slot_board.setExplainText(str_open_level, str_price);
            }
        }
    }
}
