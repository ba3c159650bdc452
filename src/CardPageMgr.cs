/*
 * Runs the card page, where three toggle tabs choose which board prefab fills the BoardBack area:
 * the card slot board, the card book or the deck board. Every tab change and the first Start call
 * go through updateBoard, which destroys the current board and instantiates the chosen one, so
 * mCardBoard always refers to the newest board. The slot board reports clicks back through
 * CardSlotListener. onCardSlotClick then opens the deck tab for an open slot, offers to buy the
 * next slot, or shows a message for a slot beyond that.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CardPageMgr : MonoBehaviour, CardSlotListener
{
    /// <summary>
    /// These values equal the type numbers that updateBoard compares against: 0 is the slot board,
    /// 1 the book and 2 the deck.
    /// </summary>
    public const int CARD_SLOT = 0;
    public const int CARD_BOOK = 1;
    public const int CARD_DECK = 2;

    [SerializeField]
    private GameObject CardSlotPrefab;

    [SerializeField]
    private GameObject CardDeckPrefab;

    [SerializeField]
    private GameObject CardBookPrefab;

    private MainHandlerMgr mMainHandler;

    /// <summary>
    /// Awake sets this to 3 and sizes mCardTab from it, and the tabs are stored in the same order
    /// as the board types.
    /// </summary>
    private int iTabCount;

    private GameObject[] mCardTab;

    /// <summary>
    /// This is the board currently shown under BoardBack, and each updateBoard call replaces it.
    /// </summary>
    private GameObject mCardBoard;

    private GameObject mCardBookWindow;

    void Awake()
    {
        iTabCount = 3;
        mCardTab = new GameObject[iTabCount];

        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();

        mCardTab[0] = MainHandlerMgr.GetTransformInChildren(gameObject, "CardSlotTab").gameObject;

        TextHelper.SetText(mCardTab[0].GetComponentInChildren<Text>(), new Vector2(0, 10), new Vector2(200, 120), "卡槽", 100, "NanumGothic");
        // The handler runs on every value change, on or off, and rebuilds this tab's board in both
        // cases.
        mCardTab[0].GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
            setTabState(mCardTab[0], value);
            updateBoard(0, 0);
        });

        mCardTab[1] = MainHandlerMgr.GetTransformInChildren(gameObject, "CardBookTab").gameObject;

        TextHelper.SetText(mCardTab[1].GetComponentInChildren<Text>(), new Vector2(0, 10), new Vector2(200, 120), "图鉴", 100, "NanumGothic");
        mCardTab[1].GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
            setTabState(mCardTab[1], value);
            updateBoard(1, 0);
        });

        mCardTab[2] = MainHandlerMgr.GetTransformInChildren(gameObject, "CardDeckTab").gameObject;

        TextHelper.SetText(mCardTab[2].GetComponentInChildren<Text>(), new Vector2(0, 10), new Vector2(200, 120), "卡组", 100, "NanumGothic");
        mCardTab[2].GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
            setTabState(mCardTab[2], value);
            updateBoard(2, 0);
        });
    }

	void Start ()
    {
        // Only the tab visuals are set here, with the slot tab marked active to match the slot
        // board built next.
        setTabState(mCardTab[0], true);
        setTabState(mCardTab[1], false);
        setTabState(mCardTab[2], false);

        updateBoard(0, 0);

        // The card tutorial page opens only when a tutorial handler exists and its card tutorial
        // flag is false.
        TutorialHandler tutorial_handler = GlobalData.getTutorialHandler();
        if (tutorial_handler != null)
        {
            if (tutorial_handler.getTutorialCard() == false)
            {
                MainHandlerMgr.getInstance().makeTutorialPage(TutorialPageMgr.TUTORIAL_TYPE.CARD);
            }
        }
    }


    public void onBackButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        // The card page is torn down first, then the top menu type is reset to 0 and the main menu
        // is rebuilt.
        mMainHandler.destroyCard();
        mMainHandler.setTopMenuType(0);
        mMainHandler.makeMainMenu();
    }

    private void setTabState(GameObject tabObject, bool state)
    {
        tabObject.GetComponent<TabMgr>().OnTabStateChanged(state);
    }

    private void updateBoard(int type, int slot_index)
    {
        // Unity defers Destroy to the end of the frame, so the old board still exists while the
        // new one is created. On the first call mCardBoard is still null.
        Destroy(mCardBoard);

        // Only types 0, 1 and 2 pick a prefab.
        GameObject board_prefab = null;

        if (type == 0)
            board_prefab = CardSlotPrefab;
        else if (type == 1)
            board_prefab = CardBookPrefab;
        else if (type == 2)
            board_prefab = CardDeckPrefab;

        Transform parent = MainHandlerMgr.GetTransformInChildren(gameObject, "BoardBack");
        mCardBoard = Instantiate(board_prefab, parent);
        // The board is activated before it is configured, so its Awake has already run when
        // makeCardSlot or setCardSlotIndex is called.
        mCardBoard.SetActive(true);

        // Only the slot board needs this page as its listener, and only the deck board needs the
        // slot index. The book board gets no setup.
        if (type == 0)
            mCardBoard.GetComponent<CardSlotMgr>().makeCardSlot(this);
        else if (type == 2)
            mCardBoard.GetComponent<CardDeckMgr>().setCardSlotIndex(slot_index);
    }


    /// <summary>
    /// The slot index is compared with the number of owned box slots. For example, with 2 owned
    /// slots, indices 0 and 1 open the deck tab, index 2 offers to buy the next slot, and indices 3
    /// and 4 show a message.
    /// </summary>
    public void onCardSlotClick(int slot_index)
    {
        CardSaveData card_save_data = GlobalData.getCardData();
        if (slot_index < card_save_data.getBoxSlotCount())
        {
            // The deck tab is marked active here, before its board is built for this slot.
            setTabState(mCardTab[0], false);
            setTabState(mCardTab[1], false);
            setTabState(mCardTab[2], true);

            updateBoard(2, slot_index);
        }
        else if (slot_index == card_save_data.getBoxSlotCount())
        {
            PopupWindowData data = new PopupWindowData(PopupWindowData.WINDOW_ID.YES_NO);

            PopupWindowHandler.getInstance().addWindow(data, (GameObject window) =>
            {
                // The price count, type and amount are looked up for this slot index in the card
                // box socket charge table and sent as they are in the purchase packet.
                int price_count = ChargeData.getCardBoxSocket().getPriceCount(slot_index);
                int price_type = ChargeData.getCardBoxSocket().getPriceType(slot_index);
                int price = ChargeData.getCardBoxSocket().getPrice(slot_index);
                string text = StaticTools.subNextStrig(MenuString.loadSourceText(6, 20), "@@");
                string price_text = MenuString.getAssetString(price_type, price);

                YesNoWindowMgr.OnButtonClick callback_buy_card_box_socket = delegate (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button)
                {
                    if (button == YesNoWindowMgr.BUTTON.YES)
                    {
                        // The queue receives the server reply, and a first int of 1 means the
                        // purchase succeeded.
                        DataQueue data_queue = new DataQueue(255);
                        new BuyCardBoxSocketPacket().send(price_count, price_type, price, data_queue);

                        if (data_queue != null && data_queue.GetInt() == 1)
                        {
                            string result_text2 = MenuString.loadText(6, 6);
                            PopupWindowData data2 = new PopupWindowData(PopupWindowData.WINDOW_ID.TIMER);
                            PopupWindowHandler.getInstance().addWindow(data2, delegate (GameObject window2)
                            {
                                TimerWindowMgr timer_window = window2.GetComponent<TimerWindowMgr>();
                                timer_window.set(TimerWindowMgr.WINDOW_ID.BASIC, result_text2, 2000, null);
                            });

                            // The slot board is rebuilt so the bought slot shows as open, and then
                            // the top menu is refreshed.
                            updateBoard(0, 0);

                            MainHandlerMgr.getInstance().updateTopMenu();
                        }
                        else
                        {
                            // Once the status int has been read, the next item in the reply is
                            // read as the message shown in the error window.
                            string result_text = data_queue.GetString();

                            PopupWindowData data2 = new PopupWindowData(PopupWindowData.WINDOW_ID.YES_NO);
                            PopupWindowHandler.getInstance().addWindow(data2, delegate (GameObject window2)
                            {
                                YesNoWindowMgr error_window = window2.GetComponent<YesNoWindowMgr>();
                                error_window.set(YesNoWindowMgr.WINDOW_ID.NORMAL, result_text, null, delegate(YesNoWindowMgr script3, YesNoWindowMgr.BUTTON button3)
                                {
                                    // Pressing YES on the error window leads to the shop window.
                                    if (button3 == YesNoWindowMgr.BUTTON.YES)
                                    {
                                        mMainHandler.makeShopWindow(1, false, false, null);
                                    }
                                });
                            });
                        }
                    }
                };

                YesNoWindowMgr yes_no_window = window.GetComponent<YesNoWindowMgr>();
                yes_no_window.set(YesNoWindowMgr.WINDOW_ID.NORMAL, text, price_text, callback_buy_card_box_socket);
            });
        }
        else if (slot_index > card_save_data.getBoxSlotCount())
        {
            string text = MenuString.loadText(6, 12);
            // The placeholder *00 in the loaded text is replaced by the clicked slot index, which
            // is zero-based.
            text = text.Replace("*00", slot_index.ToString());

            PopupWindowData data = new PopupWindowData(PopupWindowData.WINDOW_ID.TIMER);
            PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
            {
                TimerWindowMgr timer_window = window.GetComponent<TimerWindowMgr>();
                timer_window.set(TimerWindowMgr.WINDOW_ID.BASIC, text, 2000, null);
            });
        }
    }
}
