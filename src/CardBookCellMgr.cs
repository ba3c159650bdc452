/*
 * Table cell that draws one card-book entry: each content update replaces its card with a new
 * instance built from the cell data, and a tap passes the card id to the data's listener.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardBookCellMgr : TableViewCell<CardBookCellData> {
    /// <summary>
    /// Public so CardBookScrollViewMgr can read these sizes from the cell template and use them for
    /// every row.
    /// </summary>
    public float CARDBOOK_CELL_WIDTH = 220;
    public float CARDBOOK_CELL_HEIGHT = 326;

    [SerializeField]
    private GameObject CardPrefab;

    private GameObject mCard;
    private CardBookCellData mCardData;

    public override void UpdateContent (CardBookCellData itemData) {
        mCardData = itemData;

        if (mCardData != null)
        {
            // Cells get new data through UpdateContent, so the earlier card is destroyed before a
            // new one is made and cards do not stack.
            if (mCard != null)
            {
                Destroy(mCard);
            }

            // 카드이미지 만들기
            GameObject cardPrefab = Resources.Load("Prefabs/Card/Card") as GameObject;
            mCard = Instantiate(cardPrefab, this.transform);

            CardMgr cardMgr = mCard.GetComponent<CardMgr>();
            cardMgr.UpdateContent(itemData.getCardID(), itemData.getCardClassLevel(), itemData.getCardLevel());
            cardMgr.setDark(itemData.isCardDark());

            // With the default width of 220, the scale is (220 - 8) / 159 ≈ 1.333.
            float scale = (CARDBOOK_CELL_WIDTH - 8) / 159;
            mCard.transform.localScale = new Vector2(scale, scale);
            mCard.SetActive(true);
        }
    }

    public void onCardClick()
    {
        // Does nothing before the first UpdateContent or when the data has no listener.
        if (mCardData != null && mCardData.getCardBookCellListener() != null)
        {
            mCardData.getCardBookCellListener().onCardBookWindowOpen(mCardData.getCardID());
        }
    }
}
