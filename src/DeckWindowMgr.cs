/*
 * Shows one card's details in the deck window and passes close, sell and equip clicks to a
 * DeckWindowListener, along with that card's ID. The equip button is disabled for cards that have
 * a possession effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeckWindowMgr : MonoBehaviour
{
    [SerializeField]
    private Text CardNameLabel;

    [SerializeField]
    private Text CardLevelLabel;

    [SerializeField]
    private Image CardExpBar;

    [SerializeField]
    private Text CardExplainLabel;

    [SerializeField]
    private Text CardPossesionLabel;

    [SerializeField]
    private GameObject SellButton;

    [SerializeField]
    private GameObject EquipButton;

    private CardDefine.CARD_ID iCardID;

    private DeckWindowListener mDeckWindowListener;

	
	public void setCardData(CardDeckCellData cell_data, DeckWindowListener listener)
    {
        // With null cell data nothing is set and no listener is stored, so the button handlers do
        // nothing.
        if(cell_data != null)
        {
            iCardID = cell_data.iCardID;
            mDeckWindowListener = listener;

            // If the card ID has no saved data, the detail labels stay as they were, but the
            // button captions below are still set.
            CardDataUnit card_data = GlobalData.getCardData().getCardDataByCardID(iCardID);
            if(card_data != null)
            {
                CardNameLabel.text = CardDefine.getCardName(card_data.getCardID());

                int level = card_data.getLevel();
                int max_level = CardDefine.getMaxLevel(card_data.getClassLevel());
                TextHelper.SetText(CardLevelLabel, new Vector2(0, 100), new Vector2(200, 100), string.Format("卡片等级 {0}/{1}", level, max_level), 80, "NanumGothic");
                // Exp is shown as a fraction of the exp for the card's class level; for example,
                // 30 of 120 gives a fill of 0.25.
                CardExpBar.fillAmount = (float)card_data.getExp() / (float)CardLevelData.getExpByClassLevel(card_data.getClassLevel());

                CardExplainLabel.text = MenuString.getCardText(card_data.getCardID(), card_data.getClassLevel(), card_data.getLevel());

                // A possession-effect card gets the possession text and a disabled equip button
                // with its DisableImage shown. The return then skips the caption setup below.
                if (CardDefine.isPossessionEffect(card_data.getCardID()))
                {
                    CardPossesionLabel.text = MenuString.loadText(16, 2);
                    EquipButton.GetComponent<Button>().interactable = false;
                    MainHandlerMgr.GetTransformInChildren(EquipButton, "DisableImage").gameObject.SetActive(true);
                    return;
                }
                else
                {
                    CardPossesionLabel.text = null;
                    EquipButton.GetComponent<Button>().interactable = true;
                    MainHandlerMgr.GetTransformInChildren(EquipButton, "DisableImage").gameObject.SetActive(false);
                }
                 
            }
            TextHelper.SetText(EquipButton.transform.Find("Text").GetComponent<Text>(), new Vector2(0, 5), new Vector2(200, 80), "装备", 60, "NanumGothic");
            TextHelper.SetText(SellButton.transform.Find("Text").GetComponent<Text>(), new Vector2(0, 5), new Vector2(200, 80), "出售", 60, "NanumGothic");
        }
    }

    public void onCloseButtonClick()
    {
        if (mDeckWindowListener != null)
        {
            mDeckWindowListener.onClosebuttonClick();
        }
    }

    public void onSellButtoClick()
    {
        if (mDeckWindowListener != null)
        {
            // Only the card ID is passed on, and the listener handles the sale.
            mDeckWindowListener.onSellButtonClick(iCardID);
        }
    }

    public void onEquipButtonClick()
    {
        if (mDeckWindowListener != null)
        {
            mDeckWindowListener.onEquipButtonClick(iCardID);
        }
    }
}
