/*
 * Card book screen: on start it has its child scroll view fill itself, with this object as the tap
 * listener. A tapped card opens a detail window under MainHandler: Card1Window when the card has
 * no save entry, or Card2Window, given the saved data, when it has one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardBookMgr : MonoBehaviour, CardBookCellListener {
    /// <summary>
    /// Holds the last window opened; destoryCardWindow destroys this one.
    /// </summary>
    private GameObject mCardBookWindow;

    void Start () {
        GetComponentInChildren<CardBookScrollViewMgr>().LoadData (this);
    }

    public void onCardBookWindowOpen(CardDefine.CARD_ID card_id)
    {
        makeCardWindow(card_id);
    }

    public void makeCardWindow (CardDefine.CARD_ID card_id)
    {
        Log.Print("makeCardWindow() : card_id = " + card_id);

        CardSaveData privateCardData = GlobalData.getCardData();
        Transform canvasTransform = GameObject.Find("MainHandler").transform;
        GameObject cardWindow = null;

        // Null means no save entry for this card, which selects the one-card window below.
        CardDataUnit cardData = privateCardData.getCardDataByCardID(card_id);

        if (cardData == null)
        {
            cardWindow = Resources.Load("Prefabs/Card/Board/CardBook/Card1Window") as GameObject;
        }
        else
        {
            cardWindow = Resources.Load("Prefabs/Card/Board/CardBook/Card2Window") as GameObject;
        }

        mCardBookWindow = Instantiate(cardWindow, canvasTransform);
        mCardBookWindow.SetActive(true);

        if (cardData == null)
        {
            Card1WindowMgr card1WindowMgr = mCardBookWindow.GetComponent<Card1WindowMgr>();
            card1WindowMgr.setCardID(card_id);
        }
        else
        {
            Card2WindowMgr card2WindowMgr = mCardBookWindow.GetComponent<Card2WindowMgr>();
            card2WindowMgr.setCardID(card_id, cardData);
        }
    }

    public void destoryCardWindow ()
    {
        Destroy(mCardBookWindow);
    }
}
