/*
 * Shows a sell confirmation window with an optional card preview, and hands the OK or CANCEL
 * choice to a YesNoWindowListener together with the window ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class SellCardWindowMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject CardPrefab;

    [SerializeField]
    private GameObject CardDeck;

    [SerializeField]
    private Text MainText;

    [SerializeField]
    private Text YesText;

    [SerializeField]
    private Text NoText;

    private YesNoWindowListener mYesNoWindowListener;
    /// <summary>
    /// The window ID is passed back on both buttons, so one listener can tell its windows apart.
    /// </summary>
    private int iWindowID;

    public void set(int window_id, CardDataUnit card_data, string main_text, YesNoWindowListener listener)
    {
        iWindowID = window_id;
        MainText.text = main_text;
        mYesNoWindowListener = listener;

        if (card_data != null)
        {
            GameObject card_image = Instantiate(CardPrefab, CardDeck.transform);

            CardDefine.CARD_ID card_id = card_data.getCardID();
            int class_level = card_data.getClassLevel();
            int level = card_data.getLevel();

            card_image.GetComponent<CardMgr>().UpdateContent(card_id, class_level, level);

            // The preview is scaled to the container width minus 8, divided by 159; a width of 167
            // gives a scale of 1 and a width of 326 gives 2.
            float scale = (CardDeck.GetComponent<RectTransform>().sizeDelta.x - 8f) / 159f;
            card_image.transform.localScale = new Vector2(scale, scale);
            
            card_image.SetActive(true);
        }

        YesText.text = "OK";

        NoText.text = "CANCEL";
    }

    public void onYesClick()
    {
        if (mYesNoWindowListener != null)
        {
            mYesNoWindowListener.onYesClick(iWindowID);
        }
    }

    public void onNoClick()
    {
        if (mYesNoWindowListener != null)
        {
            mYesNoWindowListener.onNoClick(iWindowID);
        }
    }
}
