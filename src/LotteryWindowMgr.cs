/*
 * Runs the card shop window. It shows a price or free-ticket count for normal and premium draws
 * and sends the purchase request. It then shows the drawn card and either merges it into an owned
 * card through a level-up screen or shows a coin popup. A purchase goes through
 * checkCardDeckSocket, sendBuyGacha and makeLotteryEventWindow. Closing the draw window calls
 * destoryLotteryEventWindow, which branches on whether the card is already owned and what
 * hasCardData reports. mLotteryCard, mHaveCard and mLevelUpCard carry the cards between these
 * steps, and the shop panels stay hidden while an event window is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class LotteryWindowMgr : MonoBehaviour
{
    /// <summary>
    /// IDs passed to the yes/no and shop windows. The diamond ID is also the default for any
    /// purchase failure other than result 2002.
    /// </summary>
    private const int ID_SHORTAGE_DIAMOND_WINDOW = 1;
    private const int ID_SHORTAGE_COIN_WINDOW = 2;
    private const int ID_CARD_FULL_WINDOW = 3;

    [SerializeField]
    private GameObject NormalLottery;

    [SerializeField]
    private GameObject PremiumLottery;

    [SerializeField]
    private GameObject NormalButton;

    [SerializeField]
    private GameObject PremiumButton;

    [SerializeField]
    private Text NormalExplain;

    [SerializeField]
    private Text PremiumExplain;

    private MainHandlerMgr mMainHandler;

    private GameObject mLotteryEvent;
    private GameObject mCardLevelUpEvent;

    /// <summary>
    /// Drawn card. destoryLotteryEventWindow clears it, except in the over-level case, where the
    /// coin popup's setup clears it instead.
    /// </summary>
    private CardDataUnit mLotteryCard;
    /// <summary>
    /// Copies built for the level-up screen: one holds the owned card's current total, and
    /// mLevelUpCard holds that total plus the drawn card's experience.
    /// </summary>
    private CardDataUnit mHaveCard;
    private CardDataUnit mLevelUpCard;
    private CardSaveData mCardHandler;

    private void Awake()
    {
        // Requires a scene object named "MainHandler" that carries MainHandlerMgr.
        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
        mCardHandler = GlobalData.getCardData();

        NormalExplain.text = MenuString.loadText(12, 0);
        PremiumExplain.text = MenuString.loadText(12, 1);

        setLotteryButton();
    }

    /// <summary>
    /// When the player holds tickets of a kind, that button shows the ticket count with asset type
    /// 17 (normal) or 18 (premium) and its free label. Otherwise it shows ChargeData gacha price
    /// entry 0 or 1 with the label hidden. sendBuyGacha reruns this after each successful purchase.
    /// </summary>
    public void setLotteryButton()
    {
        Text NormalButtonPriceText = MainHandlerMgr.GetTransformInChildren(NormalButton, "PriceLabel").gameObject.GetComponent<Text>();
        Text PermiumButtonPriceText = MainHandlerMgr.GetTransformInChildren(PremiumButton, "PriceLabel").gameObject.GetComponent<Text>();        
        GameObject NormalFreeLabel = MainHandlerMgr.GetTransformInChildren(NormalButton, "FreeLabel").gameObject;
        GameObject PermiumFreeLabel = MainHandlerMgr.GetTransformInChildren(PremiumButton, "FreeLabel").gameObject;

        TextHelper.SetText(NormalFreeLabel.GetComponent<Text>(),
                                  new Vector2(0, 65), new Vector2(200, 80), "免费", 80, "NanumGothic");
        TextHelper.SetText(PermiumFreeLabel.GetComponent<Text>(),
                                  new Vector2(0, 65), new Vector2(200, 80), "免费", 80, "NanumGothic");

        TextHelper.SetText(MainHandlerMgr.GetTransformInChildren(gameObject, "TitleImage").GetComponent<Text>(),
                           new Vector2(0, 225), new Vector2(200, 100), "卡片商店", 80, "NanumGothic");        

        int iTicketType, iTicketPrice;

        if (GlobalData.getCardTicketCount() > 0)
        {
            iTicketType = 17;
            iTicketPrice = GlobalData.getCardTicketCount();
            NormalFreeLabel.SetActive(true);
        }
        else
        {
            iTicketType = ChargeData.getGacha().getPriceType(0);
            iTicketPrice = ChargeData.getGacha().getPrice(0);
            NormalFreeLabel.SetActive(false);
        }

        NormalButtonPriceText.text = MenuString.getAssetString(iTicketType, iTicketPrice);

        if (GlobalData.getCardPremiumTicketCount() > 0)
        {
            iTicketType = 18;
            iTicketPrice = GlobalData.getCardPremiumTicketCount();
            PermiumFreeLabel.SetActive(true);
        }
        else
        {
            iTicketType = ChargeData.getGacha().getPriceType(1);
            iTicketPrice = ChargeData.getGacha().getPrice(1);
            PermiumFreeLabel.SetActive(false);
        }

        PermiumButtonPriceText.text = MenuString.getAssetString(iTicketType, iTicketPrice);

        setMark();
    }

    /// <summary>
    /// Matches the free labels: each button's mark is on exactly when its ticket count is above
    /// zero.
    /// </summary>
    public void setMark()
    {
        bool show = false;

        {
            show = false;
            if (GlobalData.getCardTicketCount() > 0)
            {
                show = true;
            }
            
            NormalButton.GetComponent<MarkMgr>().set(show);
        }

        {
            show = false;
            if (GlobalData.getCardPremiumTicketCount() > 0)
            {
                show = true;
            }

            PremiumButton.GetComponent<MarkMgr>().set(show);
        }
    }        

    public void onBackButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        // Resets the top menu to type 0 and refreshes it before the main handler destroys this
        // window.
        mMainHandler.setTopMenuType(0);
        mMainHandler.updateTopMenu();

        mMainHandler.destroyLotteryWindow();
    }

    public void onNormalButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        // Normal draws are gacha type 1 and premium draws type 2. Both go ahead only when a deck
        // slot is free.
        if (checkCardDeckSocket())
        {
            sendBuyGacha(1);
        }
    }

    public void onPremiumButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (checkCardDeckSocket())
        {
            sendBuyGacha(2);
        }
    }

    // normal 등급 설명보기 버튼
    public void OnNormalNoticeButton()
    {
        // Popup type 11 with ConfirmWindowMgr. The fixed tier rates appended after the loaded
        // description add up to 100 (0.2 + 1 + 5 + 93.8).
        PopupWindowData window_data = new PopupWindowData(11);

        PopupWindowHandler.getInstance().addWindow(window_data, (GameObject window) =>
        {
            string strDetail = StaticTools.subNextStrig(MenuString.loadSourceText(12, 0), "@@");
            strDetail += "\n\n阶级 A: 0.2 %";
            strDetail += "\n阶级 B : 1 %";
            strDetail += "\n阶级 C : 5 %";
            strDetail += "\n阶级 D : 93.8 %";

            window.GetComponent<ConfirmWindowMgr>().set(strDetail, null, delegate ()
            {
                // The close handler removes the popup by the index stored in window_data.
                PopupWindowHandler.getInstance().deleteWindow(window_data.iIndex);
            });
        });
    }

    // premium 등급 설명보기 버튼
    public void OnPremiumNoticeButton()
    {
        PopupWindowData window_data = new PopupWindowData(11);

        PopupWindowHandler.getInstance().addWindow(window_data, (GameObject window) =>
        {
            string strDetail = StaticTools.subNextStrig(MenuString.loadSourceText(12, 1), "@@");
            // The premium rates also add up to 100 (0.2 + 1 + 10 + 88.8).
            strDetail += "\n\n阶级 S: 0.2 %";
            strDetail += "\n阶级 A : 1 %";
            strDetail += "\n阶级 B : 10 %";
            strDetail += "\n阶级 C : 88.8 %";

            window.GetComponent<ConfirmWindowMgr>().set(strDetail, null, delegate ()
            {
                PopupWindowHandler.getInstance().deleteWindow(window_data.iIndex);
            });
        });
    }

    /// <summary>
    /// Returns false and opens the slot-purchase prompt when the card storage reports no room.
    /// </summary>
    public bool checkCardDeckSocket()
    {
        // 카드 슬롯 갯수를 체크하는 부분
        // 갯수가 부족하면 slot buy에 대한 부분으로 넘어가야 함
        if (GlobalData.getCardData().isPossible() == false)
        {            
            makeCardFullWarnningWindow();
            return false;
        }

        return true;
    }

    public void makeCardFullWarnningWindow()
    {
        // 구매 가격
        int iLoopSig = (GlobalData.getCardData().getDeckSlotCount() - 24) / 4;
        // The price row comes from the current slot count: 24 slots give row 0, 28 give row 1, and
        // each further 4 slots move one row. buyCardDeck recomputes the same row.
        int price_type = ChargeData.getCardDeckSocket().getPriceType(iLoopSig);
        int price = ChargeData.getCardDeckSocket().getPrice(iLoopSig);

        // Popup type 8 with YesNoWindowMgr. Only YES goes on to buyCardDeck.
        PopupWindowData window_data = new PopupWindowData(8);

        PopupWindowHandler.getInstance().addWindow(window_data, (GameObject window) =>
        {
            string text = MenuString.replaceText(StaticTools.subNextStrig(MenuString.loadSourceText(6, 23), "@@["));
            string price_string = MenuString.getAssetString(price_type, price);

            window.GetComponent<YesNoWindowMgr>().set(ID_CARD_FULL_WINDOW, text, price_string,
                (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button) =>
                {
                    if (button == YesNoWindowMgr.BUTTON.YES)
                    {
                        buyCardDeck();
                    }
                });
        });
    }

    /// <summary>
    /// Sends the slot purchase with the count, type and price of the current row. It then reads the
    /// reply from pQueue: an int result, and on any result other than 1, a message string.
    /// </summary>
    public void buyCardDeck()
    {
        int iLoopSig = (GlobalData.getCardData().getDeckSlotCount() - 24) / 4;
        DataQueue pQueue = new DataQueue(255);

        BuyCardDeckSocketPacket pBuyCardDeckSocketPacket = new BuyCardDeckSocketPacket();
        int price_count = ChargeData.getCardDeckSocket().getPriceCount(iLoopSig);
        int price_type = ChargeData.getCardDeckSocket().getPriceType(iLoopSig);
        int price = ChargeData.getCardDeckSocket().getPrice(iLoopSig);
        pBuyCardDeckSocketPacket.send(price_count, price_type, price, pQueue);

        if (pQueue != null)
        {
            int result = pQueue.GetInt();

            // 구매 성공
            if (result == 1)
            {
                string text = MenuString.loadText(6, 14);
		        
                PopupWindowData window_data = new PopupWindowData(10);

                PopupWindowHandler.getInstance().addWindow(window_data, (GameObject window) =>
                {
                    window.GetComponent<TimerWindowMgr>().set(0, text, 2000d, null);
                });

                // On success, a timer popup shows the loaded text and the top menu is refreshed.
                MainHandlerMgr.getInstance().updateTopMenu();
            }
            else
            {
                // 슬롯 개수가 최대치에 도달함
                // 그 외의 경우 에러
                // 다이아가 부족한 경우 => 상점으로 이동하는것으로 함
                string text = pQueue.GetString();
                
                PopupWindowData window_data = new PopupWindowData(8);

                PopupWindowHandler.getInstance().addWindow(window_data, (GameObject window) =>
                {
                    // Every failure shows the returned message. YES opens the shop with the
                    // diamond-shortage ID whatever the failure code was.
                    window.GetComponent<YesNoWindowMgr>().set(0, text, null,
                                (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button) =>
                                {
                                    if (button == YesNoWindowMgr.BUTTON.YES)
                                    {
                                        mMainHandler.makeShopWindow(ID_SHORTAGE_DIAMOND_WINDOW, false , false);
                                    }
                                });
                });
            }
        }
    }

    /// <summary>
    /// The reply is read straight after send. It holds an int result, then on success two ints
    /// (tier, then card ID), or on failure a message string. Only the tier is used, as the event
    /// type for makeLotteryEventWindow.
    /// </summary>
    public void sendBuyGacha(int gacha_type)
    {
        DataQueue pQueue = new DataQueue(255);
        BuyGachaPacket pBuyGachaPacket = new BuyGachaPacket();
        pBuyGachaPacket.send(gacha_type, pQueue);

        int result = pQueue.GetInt();

        // 구매 성공
        if (result == 1)
        {
            int tier = pQueue.GetInt();
            int card_id = pQueue.GetInt();

            makeLotteryEventWindow(tier);
            // After the event window opens, the buttons and top menu are recomputed from the
            // current ticket counts and assets.
            setLotteryButton();
            mMainHandler.updateTopMenu();
        }
        else
        {
            // 구매 실패
            string text = pQueue.GetString();
            // Example: result 2002 picks the coin-shortage ID and the coin shop. Every other
            // failure code picks the diamond one.
            int window_id = ID_SHORTAGE_DIAMOND_WINDOW;

            if (result == 2002)
            {
                // 코인 부족
                window_id = ID_SHORTAGE_COIN_WINDOW;
            }

            mMainHandler.makeYesNoWindow(window_id, text, null,
                                        (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button) =>
                                        {
                                            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

                                            if (button == YesNoWindowMgr.BUTTON.YES)
                                            {
                                                if (window_id == ID_SHORTAGE_DIAMOND_WINDOW)
                                                {
                                                    mMainHandler.makeShopWindow(ID_SHORTAGE_DIAMOND_WINDOW, true, false);
                                                }
                                                else
                                                {
                                                    mMainHandler.makeShopWindow(ID_SHORTAGE_COIN_WINDOW, true, false);
                                                }
                                            }
                                            // The yes/no window is destroyed after either button.
                                            mMainHandler.destroyYesNoWindow();
                                        });
        }
    }

    /// <summary>
    /// The tier picks the card generator: 1 for normal, 2 for premium. For any other value,
    /// mLotteryCard is not reassigned before the event window uses it.
    /// </summary>
    public void makeLotteryEventWindow(int type)
    {        
        if (type == 1)
        {
            mLotteryCard = MakeCardData.makeNormal(1);
        }
        else if (type == 2)
        {
            mLotteryCard = MakeCardData.makePremium(1);
        }

        GameObject prefab = Resources.Load("Prefabs/Lottery/LotteryEventWindow") as GameObject;

        // Created under the main handler and moved last among its siblings so it draws above them.
        // Its close callback leads back to destoryLotteryEventWindow.
        mLotteryEvent = Instantiate(prefab, mMainHandler.transform);

        mLotteryEvent.SetActive(true);
        mLotteryEvent.GetComponent<LotteryEventMgr>().startEvent(type, mLotteryCard);
        mLotteryEvent.GetComponent<LotteryEventMgr>().SetClose(() =>
        {
            destoryLotteryEventWindow();
        });
        mLotteryEvent.transform.SetAsLastSibling();

        if (NormalLottery != null)
        {
            NormalLottery.SetActive(false);
        }

        if (PremiumLottery != null)
        {
            PremiumLottery.SetActive(false);
        }

        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_GACHA_BACK);
    }

    public void destoryLotteryEventWindow()
    {
        Destroy(mLotteryEvent);

        bool bHaveCard = false;
        bool bOverLevel = false;

        // There are three outcomes. If the card is not owned, the shop panels come back. If it is
        // owned and hasCardData(id, 4, 40) is true, a coin popup opens. If it is owned otherwise,
        // the level-up window opens and the panels stay hidden until that window closes.
        if (mCardHandler.getCardDataByCardID(mLotteryCard.getCardID()) != null)
        {
            bHaveCard = true;
            bOverLevel = mCardHandler.hasCardData(mLotteryCard.getCardID(),
                                                    4,
                                                    40);            

            if (bOverLevel)
            {
                PopupWindowData window_data = new PopupWindowData(11);

                PopupWindowHandler.getInstance().addWindow(window_data, (GameObject window) =>
                {
                    // Coin amount by the drawn card's class level: 0 gives 1000, 1 gives 2000, 2
                    // gives 4000, 3 gives 8000 and 4 gives 15000. Any other level leaves 0.
                    int cost = 0;
                    if (mLotteryCard.getClassLevel() == 0)
                    {
                        cost = 1000;
                    }
                    else if (mLotteryCard.getClassLevel() == 1)
                    {
                        cost = 2000;
                    }
                    else if (mLotteryCard.getClassLevel() == 2)
                    {
                        cost = 4000;
                    }
                    else if (mLotteryCard.getClassLevel() == 3)
                    {
                        cost = 8000;
                    }
                    else if (mLotteryCard.getClassLevel() == 4)
                    {
                        cost = 15000;
                    }

                    // string.Replace puts the amount in place of every "%d" in the loaded text.
                    string text = MenuString.loadSourceText(12, 3).Replace("%d", cost.ToString());

                    window.GetComponent<ConfirmWindowMgr>().set(text, null,
                        delegate()
                        {
                            PopupWindowHandler.getInstance().deleteWindow(window_data.iIndex);

                            // calCoinCount runs only when the confirm button is pressed, using the
                            // cost captured by the closure.
                            GlobalData.calCoinCount(cost);

                            mMainHandler.updateTopMenu();
                        });

                    // In the over-level case this is where mLotteryCard is cleared, because the
                    // bOverLevel check below skips clearing it.
                    mLotteryCard = null;
                });

                if (NormalLottery != null)
                {
                    NormalLottery.SetActive(true);
                }

                if (PremiumLottery != null)
                {
                    PremiumLottery.SetActive(true);
                }
            }
            else
            {
                makeCardLevelUpEventWindow();
            }
        }
        else
        {
            if (NormalLottery != null)
            {
                NormalLottery.SetActive(true);
            }

            if (PremiumLottery != null)
            {
                PremiumLottery.SetActive(true);
            }
        }

        // Sends the drawn card while mLotteryCard is still set, before the clearing below.
        saveCard();

        // For a newly owned card the weapon unlock check runs here. The level-up path runs it when
        // its window closes.
        if (bHaveCard == false)
        {
            MainMenuPopupWindowScheduler.checkUnlockWeapon();
        }

        if (bOverLevel == false)
        {
            mLotteryCard = null;
        }
        
        // The level-up window has already read these in startEvent and keeps no reference to them,
        // so clearing them does not affect it.
        mLevelUpCard = null;
        mHaveCard = null;
    }

    public void makeCardLevelUpEventWindow()
    {
        // Precondition: mLotteryCard is set and an owned card with the same ID exists, as checked
        // in destoryLotteryEventWindow.
        CardDataUnit have_card = mCardHandler.getCardDataByCardID(mLotteryCard.getCardID());
                
        // Both copies take the owned total experience, with 0 as the second argument. addExp then
        // gives mLevelUpCard the drawn card's total, and that becomes the target the level-up bar
        // animates to.
        mHaveCard = new CardDataUnit(have_card.getCardID(), 0, have_card.getTotalExp());

        mLevelUpCard = new CardDataUnit(mHaveCard.getCardID(), 0, mHaveCard.getTotalExp());
        mLevelUpCard.addExp(mLotteryCard.getTotalExp());        

        GameObject prefab = Resources.Load("Prefabs/Lottery/CardLevelUpEvent") as GameObject;

        mCardLevelUpEvent = Instantiate(prefab, mMainHandler.transform);
        mCardLevelUpEvent.SetActive(true);
        mCardLevelUpEvent.GetComponent<CardLevelUpEventMgr>().startEvent(mLotteryCard, mHaveCard, mLevelUpCard);
        mCardLevelUpEvent.GetComponent<CardLevelUpEventMgr>().SetClose(() =>
        {
            destoryCardLevelUpEventWindow();
        });
        mCardLevelUpEvent.transform.SetAsLastSibling();
    }

    public void destoryCardLevelUpEventWindow()
    {
        // saveCard sends anything only if mLotteryCard is still set.
        saveCard();
        Destroy(mCardLevelUpEvent);

        if (NormalLottery != null)
        {
            NormalLottery.SetActive(true);
        }

        if (PremiumLottery != null)
        {
            PremiumLottery.SetActive(true);
        }

        MainMenuPopupWindowScheduler.checkUnlockWeapon();
    }

    /// <summary>
    /// Sends mLotteryCard through a new DataQueue when it is set; the reply queue is not read here.
    /// </summary>
    private void saveCard()
    {
        Log.Print("=== SaveData ===");

        if (mLotteryCard != null)
        {
            DataQueue queue = new DataQueue(255);
            SaveCardDataPacket pSaveCardDataPacket = new SaveCardDataPacket();
            pSaveCardDataPacket.send(mLotteryCard, queue);
        }
    }
}
