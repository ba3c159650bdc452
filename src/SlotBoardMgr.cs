/*
 * Draws one card box slot: an optional card image, a lock image, a deck label, and either a level
 * and price pair or a single explain text. A click hands the slot index to the CardSlotListener,
 * which is how CardPageMgr learns which slot was chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotBoardMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject CardPrefab;

    [SerializeField]
    private GameObject LockImage;

    [SerializeField]
    private GameObject CardDeckLabel;

    [SerializeField]
    private Text LevelLabel;

    [SerializeField]
    private Text PriceLabel;

    [SerializeField]
    private Text ExplainLabel;

    private int iSlotIndex;

    private CardSlotListener mCardSlotListener;

    
    public void setSlotIndex(int slot_index)
    {
        iSlotIndex = slot_index;
    }

    /// <summary>
    /// A null card adds nothing. Otherwise the card image is scaled to the slot width minus 8,
    /// divided by 159, so a slot 167 wide gives a scale of 1.
    /// </summary>
    public void setCard(CardDataUnit card_data)
    {
        if(card_data != null)
        {
            GameObject card_image = Instantiate(CardPrefab, transform);

            CardDefine.CARD_ID card_id = card_data.getCardID();
            int class_level = card_data.getClassLevel();
            int level = card_data.getLevel();

            card_image.GetComponent<CardMgr>().UpdateContent(card_id, class_level, level);
            
            float scale = (GetComponent<RectTransform>().sizeDelta.x - 8f) / 159f;
            card_image.transform.localScale = new Vector2(scale, scale);

            card_image.SetActive(true);
        }
    }

	public void setCardSlotListener(CardSlotListener listener)
    {
        mCardSlotListener = listener;
    }

    public void onSlotBoardClick()
    {
        Log.Print("onSlotBoardClick() : iSlotIndex = " + iSlotIndex);
        if (mCardSlotListener != null)
        {
            mCardSlotListener.onCardSlotClick(iSlotIndex);
        }
    }

    public void setLockImageActive(bool state)
    {
        LockImage.SetActive(state);
    }

    public void setCardDeckLabelActive(bool state)
    {
        CardDeckLabel.SetActive(state);
        // The label text is set on every call, whether the label is being shown or hidden.
        TextHelper.SetText(CardDeckLabel.GetComponent<Text>(), new Vector2(0, 0), new Vector2(200, 120), "卡组", 80, "NanumGothic");
    }

    /// <summary>
    /// This covers only the level and price labels and leaves ExplainLabel unchanged.
    /// </summary>
    public void setExplainActive(bool state)
    {
        LevelLabel.gameObject.SetActive(state);
        PriceLabel.gameObject.SetActive(state);
    }

    /// <summary>
    /// The two setExplainText overloads switch layouts: this one shows level and price and hides
    /// the explain label, and the other does the reverse.
    /// </summary>
    public void setExplainText(string str_level, string str_price)
    {
        if (LevelLabel != null)
        {
            LevelLabel.gameObject.SetActive(true);
            LevelLabel.text = str_level;
            TextHelper.SetText(LevelLabel.GetComponent<Text>(), new Vector2(0, 12), new Vector2(200, 100), str_level, 80, "NanumGothic");
        }

        if (PriceLabel != null)
        {
            PriceLabel.gameObject.SetActive(true);
            PriceLabel.text = str_price;
        }

        if (ExplainLabel != null)
            ExplainLabel.gameObject.SetActive(false);
    }

    public void setExplainText(string str_explain)
    {
        if(ExplainLabel != null)
        {
            ExplainLabel.gameObject.SetActive(true);
            ExplainLabel.text = str_explain;
        }

        if (LevelLabel != null)
            LevelLabel.gameObject.SetActive(false);

        if (PriceLabel != null)
            PriceLabel.gameObject.SetActive(false);
    }
}
