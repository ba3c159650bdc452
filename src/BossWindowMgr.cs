/*
 * Boss battle window: on start it loads its texts, sets the title labels and places three
 * present-card previews. Each frame it shows the boss countdown and the free-entry countdown,
 * rebuilds the button when the reset period ends, and closes itself once the boss period is over.
 * Starting while isResetTime holds opens a yes/no dialog whose yes answer sends a charge packet
 * and starts the boss game only on a result of 1. Outside that period the game starts directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BossWindowMgr : MonoBehaviour, YesNoWindowListener {
    /// <summary>
    /// Passed to the yes/no window and checked by onYesClick and onNoClick to tell the purchase
    /// dialog apart.
    /// </summary>
    private const int ID_BUY_WINDOW = 1;

    [SerializeField]
    private Text TitleLabel;
    [SerializeField]
    private Text TimeLimitLabel;
    [SerializeField]
    private Text FreeEnterTimeLabel;

    [SerializeField]
    private Text PresentLabel;
    [SerializeField]
    private GameObject PresentCard1Frame;
    [SerializeField]
    private GameObject PresentCard2Frame;
    [SerializeField]
    private GameObject PresentCard3Frame;

    [SerializeField]
    private Text PriceLabel;
    [SerializeField]
    private GameObject ButtonLabel;

    private MainHandlerMgr mMainHandler;
    private BossHandler mBossHandler;

    /// <summary>
    /// Format strings for the boss countdown (index 0) and the free-entry countdown (index 1),
    /// loaded once in Start and used by Update each frame.
    /// </summary>
    private string[] mStringBoss;
    /// <summary>
    /// Reset state seen at the last setButton call; Update watches for it to end so the button can
    /// be rebuilt.
    /// </summary>
    private bool bResetTime;

    // Use this for initialization
    void Start()
    {
        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
        mBossHandler = GlobalData.getBossHandler();

        mStringBoss = new string[2];
        mStringBoss[0] = MenuString.loadText(14, 1);

        string string0 = MenuString.loadText(14, 2);
        mStringBoss[1] = string0;

        TitleLabel.text = MenuString.loadText(14, 0);

        PresentLabel.text = MenuString.loadText(14, 3);

        TextHelper.SetText(GameObject.Find("CongratulationLabel").GetComponent<Text>(), new Vector2(0,-50), new Vector2(300,100), "BOSS战", 80, "NanumGothic");

        TextHelper.SetText(GameObject.Find("ButtonLabel").GetComponent<Text>(), new Vector2(0,10), new Vector2(200, 100), "开始", 80, "NanumGothic");

        // One prefab is instantiated into each of the three frames, switched on and shrunk by the
        // same scale.
        GameObject presentPrefab = Resources.Load("Prefabs/Card/PresentCard") as GameObject;
        float scale = 0.5084746f;

        GameObject presentCard1 = Instantiate(presentPrefab, PresentCard1Frame.transform);
        presentCard1.SetActive (true);
        presentCard1.GetComponent<PresentCardMgr> ().UpdateContent (2, 0);
        presentCard1.transform.localScale = new Vector3 (scale, scale, scale);

        GameObject presentCard2 = Instantiate (presentPrefab, PresentCard2Frame.transform);
        presentCard2.SetActive (true);
        presentCard2.GetComponent<PresentCardMgr> ().UpdateContent (17, 0);
        presentCard2.transform.localScale = new Vector3 (scale, scale, scale);

        GameObject presentCard3 = Instantiate (presentPrefab, PresentCard3Frame.transform);
        presentCard3.SetActive (true);
        presentCard3.GetComponent<PresentCardMgr> ().UpdateContent (3, 0);
        presentCard3.transform.localScale = new Vector3 (scale, scale, scale);

        // setButton runs last because it reads the handler's reset state, which is fetched at the
        // top of Start.
        setButton();
    }

    void OnDestroy()
    {
        SpriteMgr.RemovePresentCardSprietes();
    }

    private void Update()
    {
        // When the end time has passed, the label shows a fixed 1800000 span instead of a negative
        // one; the isBoss check below then closes the window if the boss period is over.
        long dif = mBossHandler.getEndTime() - Times.getNowTime();
        if (dif < 0)
        {
            dif = 1800000;
        }
        string remainTime = String.Format(mStringBoss[0], StaticTools.getTimeString(dif));

        TimeLimitLabel.text = remainTime;

        long dif2 = mBossHandler.getResetTime() - Times.getNowTime();
        // Once the reset time has passed the free-entry label is hidden; nothing in this class
        // shows it again.
        if (dif2 > 0)
        {
            string freeEnterTimeString = String.Format(mStringBoss[1], StaticTools.getTimeString(dif2));
            FreeEnterTimeLabel.text = freeEnterTimeString;
        }
        else
        {
            FreeEnterTimeLabel.gameObject.SetActive(false);
        }

        // Only a change from reset to not reset triggers setButton; the opposite change is not
        // watched here.
        if (bResetTime)
        {
            if (!mBossHandler.isResetTime(Times.getNowTime()))
            {
                setButton();
            }
        }

        if (mBossHandler != null)
        {
            if (!mBossHandler.isBoss(Times.getNowTime()))
            {
                mMainHandler.destroyBossWindow();
            }
        }
    }

    private void setButton()
    {
        // 免费时间还是收费时间
        bResetTime = mBossHandler.isResetTime(Times.getNowTime());

        // During the reset period the price label gets the asset string; otherwise the button
        // label is moved to its parent's horizontal origin while the price label is hidden.
        if (bResetTime)
        {
            PriceLabel.text = MenuString.getAssetString(2, 10);
        }
        else
        {
            Vector3 buffer = ButtonLabel.transform.localPosition;
            buffer.x = 0;
            ButtonLabel.transform.localPosition = buffer;
        }

        PriceLabel.gameObject.SetActive(bResetTime);
    }

    public void onBackButtonClick()
    {
        mMainHandler.destroyBossWindow();
    }

    public void onBossStartClick()
    {
        if (mBossHandler != null)
        {
            if (mBossHandler.isBoss(Times.getNowTime()))
            {
                // 收费时间
                if (mBossHandler.isResetTime(Times.getNowTime()))
                {
                    string window_title = MenuString.loadText(14, 4);
                    string hprice = MenuString.getAssetString(2, 10);
                    // The callback sends the dialog's YES button to onYesClick and any other
                    // button to onNoClick, both with the purchase id.
                    mMainHandler.makeYesNoWindow(BossWindowMgr.ID_BUY_WINDOW, window_title, hprice, delegate (
                        YesNoWindowMgr script,
                        YesNoWindowMgr.BUTTON button) {
                        if (button == YesNoWindowMgr.BUTTON.YES_BUTTON)
                        {
                            onYesClick(BossWindowMgr.ID_BUY_WINDOW);
                        }
                        else
                        {
                            onNoClick(BossWindowMgr.ID_BUY_WINDOW);
                        }
                    });
                }
                else
                {
                    gamestart();
                }
            }
        }
    }

    public void gamestart()
    {
        mMainHandler.startStageGame(GameDefine.GAMETYPE.BOSS, 0, 0, false);
    }

    public void onYesClick (int window_id)
    {
        if (window_id == BossWindowMgr.ID_BUY_WINDOW)
        {
            // The boss period is checked again because time may have passed while the dialog was
            // open.
            if (mBossHandler.isBoss(Times.getNowTime())) // Boss时间判断
            {
                // 收费

                DataQueue receive = new DataQueue(255);
                ChargePacket packet = new ChargePacket();
                packet.send(2, 10, receive);

                // The first int the packet put in the queue is read right after send; only 1
                // starts the boss game.
                if (receive.GetInt() == 1)
                {
                    gamestart();
                }    
            }
        }
    }

    public void onNoClick (int window_id)
    {
        if (window_id == BossWindowMgr.ID_BUY_WINDOW)
        {
            // No closes only the dialog; the boss window stays open.
            mMainHandler.destroyYesNoWindow();
        }
    }
}
