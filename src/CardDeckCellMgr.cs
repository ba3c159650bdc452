/*
 * Table cell for a deck slot: it draws the slot's card at the player's saved class level and
 * level, removes the card when the slot is empty, and on tap passes the slot's deck index to the
 * parent deck scroll view.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardDeckCellMgr : TableViewCell<CardDeckCellData> {
    public float CELL_WIDTH = 176;
    public float CELL_HEIGHT = 261;

    private GameObject mCard;

    //카드데이터의 index(실제리스트상의 index가 아니므로 보관)
    private CardDeckCellData mCardDeckCellData;

	public override void UpdateContent (CardDeckCellData itemData) {
        mCardDeckCellData = itemData;

        // An empty slot destroys the drawn card; mCard then compares equal to null, so the next
        // filled slot creates a new card.
        if (itemData.iCardID == CardDefine.CARD_ID.NO_CARD)
        {
            Destroy(mCard);
            return;
        }

        if (mCard == null)
        {
            // 카드이미지 만들기
            GameObject cardPrefab = Resources.Load("Prefabs/Card/Card") as GameObject;
            mCard = Instantiate(cardPrefab, this.transform);
        }

        // The card must have a save entry, since its class level is read with no null check.
        CardDataUnit privateCardData = GlobalData.getCardData().getCardDataByCardID (itemData.iCardID);
        int class_level = privateCardData.getClassLevel();
        int level = privateCardData.getLevel();

        CardMgr cardMgr = mCard.GetComponent<CardMgr>();
        cardMgr.UpdateContent(itemData.iCardID, class_level, level);
        cardMgr.setDark(itemData.isDark);

        // With the default width of 176, the scale is (176 - 8) / 159 ≈ 1.057.
        float scale = (CELL_WIDTH - 8) / 159;
        mCard.transform.localScale = new Vector2(scale, scale);
        mCard.SetActive(true);
	}

    public void onCellClick()
    {
        Log.Print("onCellClick1");
        if (mCardDeckCellData != null)
        {
            Log.Print("onCellClick2");
            GetComponentInParent<CardDeckScrollViewMgr>().clickCard(mCardDeckCellData.iDeckIndex);
        }
    }
}
