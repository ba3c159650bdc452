using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class SpecialWindowMgr : MonoBehaviour
{
    [SerializeField]
    private Text ExplainLabel;
    [SerializeField]
    private Text InfoLabel;

    private const int ID_BUY_SUCCESS_WINDOW = 1;
    private const int ID_BUY_CANCEL_WINDOW = 2;

    private MainHandlerMgr mMainHandler;

    private void Awake()
    {
        if (GameObject.Find("MainHandler") != null)
        {
            this.mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
        }

        int index = 0;

        int u_date = ChargeData.getSpecialDay(index);
        int cost = ChargeData.getSpecialDiamond(index);
        int m_diamond = ChargeData.getSpecialDiamondDaily(index);
        int m_coin = ChargeData.getSpecialCoinDaily(index);
        int m_autoplay = ChargeData.getSpecialAutoPlayDaily(index);
        int m_atk = ChargeData.getSpecialGrenadeDaily(index);
        int m_mag = ChargeData.getSpecialMagazineDaily(index);
        int m_exp = ChargeData.getSpecialExpUpDaily(index);

        string message = MenuString.loadText(15, 3);
        string str = message.Replace("*00", cost.ToString());
        str = str.Replace("*01", m_diamond.ToString());
        str = str.Replace("*02", m_autoplay.ToString());
        str = str.Replace("*03", u_date.ToString());

        string space = MenuString.loadText(1, 10);
        string m_coin_str = string.Format(space, MenuString.loadText(1, 2), m_coin.ToString());
        string m_atk_str = string.Format(space, MenuString.loadText(4, 3), m_atk.ToString());
        string m_mag_str = string.Format(space, MenuString.loadText(4, 5), m_mag.ToString());
        string m_exp_str = string.Format(space, MenuString.loadText(4, 8), m_exp.ToString());

        message = string.Format("{0} + {1} + {2} + {3} + {4}", str, m_coin_str, m_atk_str, m_mag_str, m_exp_str);

        this.ExplainLabel.text = message;
        this.InfoLabel.text = MenuString.loadText(15, 1);
    }

    private void Start()
    {
        bool is_korean = GlobalData.getOptionData().isKorean();
        GameObject.Find("InfoButton").SetActive(is_korean);
        GameObject.Find("InfoLabel").SetActive(is_korean);

        TextHelper.SetText(GameObject.Find("CongratulationLabel").GetComponent<Text>(), new Vector2(450, -50), new Vector2(160, 65), "会员", 65, "NanumGothic");
        TextHelper.SetText(GameObject.Find("YesButton/Text").GetComponent<Text>(), new Vector2(0f, 10f), new Vector2(200f, 120f), "购买", 80, "NanumGothic");
        TextHelper.SetText(GameObject.Find("NoButton/Text").GetComponent<Text>(), new Vector2(0f, 10f), new Vector2(200f, 120f), "取消", 80, "NanumGothic");
    }

    public void onBackButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        if (this.mMainHandler != null)
        {
            Log.Print("onBackButtonClick()1");
            this.mMainHandler.destroySpecialWindow();
        }
        else
        {
            Log.Print("onBackButtonClick()2");
            Destroy(this.gameObject);
        }
    }

    public void onBuyButtonClick()
    {
        OnVelrovoPurchaseResult("", InApp.RESULT.SUCCESS);
    }

    public void onCancelButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        Log.Print("onCancelButtonClick()");
        this.onBackButtonClick();
    }

    public void OnInfoButtonClick()
    {
        Application.OpenURL("http://www.shop-refund.example/refundkr.html");
    }


    public void OnVelrovoPurchaseResult(string itemId, InApp.RESULT resultcode)
    {
        if (resultcode == InApp.RESULT.SUCCESS)
        {
            DataQueue mBuff = new DataQueue(255);
            BuyShopItemPacket packet = new BuyShopItemPacket();
            packet.send(21, 0, false, mBuff);

            if (mBuff.GetInt() == 1)
            {
                PopupWindowData data = new PopupWindowData((int)PopupWindowHandler.WINDOW_TYPE.POPUP_TIMER_WINDOW);
                PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
                {
                    window.GetComponent<TimerWindowMgr>().set(ID_BUY_SUCCESS_WINDOW, MenuString.loadText(6, 50), 2000, null);
                });

                MainMenuPopupWindowScheduler.checkUnlockWeapon();
                MainHandlerMgr.getInstance().updateTopMenu();
                Destroy(this.gameObject);
            }
        }
        else
        {
            PopupWindowData data = new PopupWindowData((int)PopupWindowHandler.WINDOW_TYPE.POPUP_TIMER_WINDOW);
            PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
            {
                window.GetComponent<TimerWindowMgr>().set(ID_BUY_CANCEL_WINDOW, MenuString.loadText(6, 68), 2000, null);
            });
        }
    }
}
