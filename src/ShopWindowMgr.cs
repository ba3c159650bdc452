using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;

public class ShopWindowMgr : TimerMonoBehaviour, ShopCellListener, TimerListener
{
    public delegate void OnWindowClose(ShopWindowMgr script);
    [SerializeField]
    private GameObject BuyInfo;

    private const int ID_SPECIAL_TIMER = 1;
    private const int ID_BUY_SUCCESS_WINDOW = 2;
    private const int ID_BUY_CANCEL_WINDOW = 3;
    private const int ID_ASK_BUY_COIN_WINDOW = 4;
    private const int ID_ASK_OPEN_DIAMOND_WINDOW = 5;

    private MainHandlerMgr mMainHandler;
    private GameObject mDiamondTab;
    private GameObject mCoinTab;
    private GameObject mSpecialTab;
    private GameObject mScrollView;
    private GameObject mSpecialWindow;
    private GameObject mTimerWindow;
    private GameObject mTopMenu;
	private GameObject mProgressBar;

    private int iShopType;
    private int iShopIndex;

    private OnWindowClose mCallback;

    private bool bShowMembershiopWindow = false;

    public static ShopWindowMgr instance = null;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        loadShopSprite();

        if (GameObject.Find("MainHandler") != null)
        {
            this.mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
        }

        this.mTopMenu = MainHandlerMgr.GetTransformInChildren(this.gameObject, "TopMenu").gameObject;
        this.mTopMenu.GetComponent<TopMenuMgr>().setType(2);
        this.showTopMenu();

        this.mDiamondTab = MainHandlerMgr.GetTransformInChildren(this.gameObject, "DiamondTab").gameObject;
        TextHelper.SetText(this.mDiamondTab.GetComponentInChildren<Text>(), new Vector2(0f, 10f), new Vector2(200f, 120f), "钻石", 100, "NanumGothic");
        this.mDiamondTab.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
            this.mDiamondTab.GetComponent<TabMgr>().OnTabStateChanged(value);
            this.updateShopScrollData(1);
        });

        this.mCoinTab = MainHandlerMgr.GetTransformInChildren(this.gameObject, "CoinTab").gameObject;
        TextHelper.SetText(this.mCoinTab.GetComponentInChildren<Text>(), new Vector2(0f, 10f), new Vector2(200f, 120f), "金币", 100, "NanumGothic");
        this.mCoinTab.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
            this.mCoinTab.GetComponent<TabMgr>().OnTabStateChanged(value);
            this.updateShopScrollData(2);
        });

        this.mSpecialTab = MainHandlerMgr.GetTransformInChildren(this.gameObject, "SpecialTab").gameObject;
        this.mSpecialTab.SetActive(false);
        TextHelper.SetText(this.mSpecialTab.GetComponentInChildren<Text>(), new Vector2(0f, 10f), new Vector2(200f, 120f), "会员", 100, "NanumGothic");
        if (this.mSpecialTab != null)
        {
            this.mSpecialTab.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
            {
                GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
                this.mSpecialTab.GetComponent<TabMgr>().OnTabStateChanged(value);
                this.updateShopScrollData(3);
            });
        }

        this.mScrollView = MainHandlerMgr.GetTransformInChildren(this.gameObject, "ShopScrollView").gameObject;
        this.mScrollView.GetComponent<ShopScrollViewMgr>().init(this);

        if (GlobalData.getOptionData().isKorean() == true)
        {
            this.BuyInfo.SetActive(true);
            this.BuyInfo.GetComponentInChildren<Text>().text = MenuString.loadText(6, 69);
        }
        else
        {
            this.BuyInfo.SetActive(false);
        }

        this.setDarkBackground(true);
    }


    public void OnDestroy()
    {
        this.releaseShopSprite();
    }

    public void onBackButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        if (this.mCallback != null)
        {
            this.mCallback(this);
        }

        if (this.mMainHandler != null)
        {
            this.mMainHandler.setTopMenu();
            this.mMainHandler.destroyShopWindow();
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public void OnInfoButtonClick()
    {
        Application.OpenURL("http://www.shop-refund.example/refundkr.html");
    }


    public void setCallBack(OnWindowClose callback)
    {
        this.mCallback = callback;
    }

    public void init(int type, bool is_show_all, bool is_special_popup)
    {
        if (is_show_all == true || type == 1)
        {
            this.mDiamondTab.GetComponent<TabMgr>().OnTabStateChanged(type == 1);

            if (is_show_all == false)
            {
                this.mCoinTab.SetActive(false);
                this.mSpecialTab.SetActive(false);
            }
        }

        if (is_show_all == true || type == 2)
        {
            this.mCoinTab.GetComponent<TabMgr>().OnTabStateChanged(type == 2);

            if (is_show_all == false)
            {
                this.mDiamondTab.SetActive(false);
                this.mSpecialTab.SetActive(false);
            }
        }

        if (is_show_all == true || type == 3)
        {
            if (this.mSpecialTab != null)
            {
                this.mSpecialTab.GetComponent<TabMgr>().OnTabStateChanged(type == 3);

                if (is_show_all == false)
                {
                    this.mDiamondTab.SetActive(false);
                    this.mCoinTab.SetActive(false);
                }
            }
        }

        this.updateShopScrollData(type);
    }

    public void setDarkBackground(bool state)
    {
        MainHandlerMgr.GetTransformInChildren(this.gameObject, "Background").gameObject.SetActive(state);
    }


    private void updateShopScrollData(int type)
    {
        this.mScrollView.GetComponent<ShopScrollViewMgr>().reLoadData(type);
    }

    public void loadShopSprite()
    {
        SpriteMgr.LoadAssetSprites();
    }

    public void releaseShopSprite()
    {
        SpriteMgr.RemoveAssetSprietes();
    }

    public void onBuyItem(int shop_type, int index)
    {
        Debug.Log("onBuyItem() : index = " + index);
        this.iShopType = shop_type;
        this.iShopIndex = index;

        if (shop_type == 3)
        {
            long u_date = 0;
            int m_count = 0;
            int left_count = 0;

            // 멤버쉽 구매 횟수 확인
            if (GlobalData.getMembershipExpiredDate() > 0 && GlobalData.getMembershipExpiredDate() > Times.getNowTime() && GlobalData.getMembershipReceiveCount() < 15)
            {
                u_date = (GlobalData.getMembershipExpiredDate() - Times.getNowTime()) / (24 * 60 * 60 * 1000);
                m_count = 15 - GlobalData.getMembershipReceiveCount();
            }

            if (u_date < m_count)
            {
                left_count = (int)u_date;
            }
            else
            {
                left_count = m_count;
            }

            if (left_count > 0)
            {
                PopupWindowData data = new PopupWindowData((int)PopupWindowHandler.WINDOW_TYPE.POPUP_CONFIRM_WINDOW);
                PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
                {
                    string message = MenuString.loadText(15, 2).Replace("%d", left_count.ToString());
                    window.GetComponent<ConfirmWindowMgr>().set(message, null, delegate ()
                    {
                        PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
                    });
                });

                return;
            }

            this.makeSpecailWindow();
        }
        else
        {
            this.makeBuyWindow();
        }
    }

    public void onShowAds(int shop_type, int index)
    {
        string reward_zone = "";
        if (shop_type == 1)
        {
            reward_zone = "freediamond";
        }
        else
        {
            reward_zone = "freecoin";
        }
        ADHelper.Instance.ShowRewardVideo(reward_zone);
    }

    public void makeAdsRewardEvent(int gift_type, int gift_count)
    {
        PopupWindowData window_data = new PopupWindowData((int)PopupWindowHandler.WINDOW_TYPE.POPUP_CARD_REWARD);
        PopupWindowHandler.getInstance().addWindow(window_data, delegate (GameObject window)
        {
            window.GetComponent<CardRewardWindowMgr>().addCardReward(gift_type, gift_count);

            window.GetComponent<CardRewardWindowMgr>().SetClose(delegate ()
            {
                PopupWindowHandler.getInstance().deleteWindow(window_data.iIndex);
                this.updateTopMenu();
            });
        });
    }

    public void OnVelrovoPurchaseResult(string itemId, InApp.RESULT resultcode)
    {
        Debug.Log("OnVelrovoPurchaseResult:" + itemId);
        if (resultcode == InApp.RESULT.SUCCESS)
        {
            this.sendFunction();
        }
        else
        {
            this.makeTimerWindow(ID_BUY_CANCEL_WINDOW, MenuString.loadText(6, 68), 2000, null);
        }
    }

    public void sendFunction()
    {
        DataQueue mBuff = new DataQueue(125);
        BuyShopItemPacket packet = new BuyShopItemPacket();

        if (this.iShopType == 3)
        {
            packet.send(21, this.iShopIndex, false, mBuff);
        }
        else if (this.iShopType == 1)
        {
            packet.send(2, this.iShopIndex, false, mBuff);
        }
        else if (this.iShopType == 2)
        {
            packet.send(3, this.iShopIndex, false, mBuff);
        }

        int result = mBuff.GetInt();
        Log.Print("result = " + result);
        if (result == 1)
        {
            int gift_type = mBuff.GetInt();
            if (gift_type == 2)
            {
                this.makeTimerWindow(ID_BUY_SUCCESS_WINDOW, MenuString.loadText(6, 3), 2000, null);
            }
            else if (gift_type == 3)
            {
                this.makeTimerWindow(ID_BUY_SUCCESS_WINDOW, MenuString.loadText(6, 4), 2000, null);
            }
            else if (gift_type == 21)
            {
                this.makeTimerWindow(ID_BUY_SUCCESS_WINDOW, MenuString.loadText(6, 50), 2000, null);
            }

            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_BUY_SUCCESS);
            MainMenuPopupWindowScheduler.checkUnlockWeapon();
            this.updateTopMenu();
        }
        else if (result == (int)NetWork.ERROR_RESULT_CODE.ERROR_RESULT_CODE_MAX_PURCHASE_RECEIPT)
        {
            PopupWindowData data = new PopupWindowData((int)PopupWindowHandler.WINDOW_TYPE.POPUP_YESNO_EVENT_WINDOW);
            PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
            {
                string message = mBuff.GetString();
                window.GetComponent<YesNoWindowMgr>().set((int)YesNoWindowMgr.EVENT_TYPE.MOVE_DIAMOND_SHOP, message, null, delegate (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button)
                {
                    if (button == YesNoWindowMgr.BUTTON.YES)
                    {
                        this.mDiamondTab.GetComponent<TabMgr>().OnTabStateChanged(true);
                        this.updateShopScrollData(1);
                    }
                });
            });

            return;
        }
    }

    public void makeBuyWindow()
    {
        PopupWindowData data = new PopupWindowData((int)PopupWindowHandler.WINDOW_TYPE.POPUP_YESNO_EVENT_WINDOW);
        PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
        {
            ChargeUnit charge_data = null;
            int charge_type = 0;

            Log.Print("iShopType = " + this.iShopType);
            if (this.iShopType == (int)InvenShopScrollbarMgr.SHOP_TYPE.SPECIAL_SHOP)
            {
                charge_type = (int)ChargeUnit.TYPE.SPECIAL;
                charge_data = ChargeData.getSpecialShop();
            }
            if (this.iShopType == (int)InvenShopScrollbarMgr.SHOP_TYPE.ITEM_SHOP)
            {
                charge_type = (int)ChargeUnit.TYPE.ITEM;
                charge_data = ChargeData.getDiamondShop();
            }
            if (this.iShopType == (int)InvenShopScrollbarMgr.SHOP_TYPE.COIN_SHOP)
            {
                charge_type = (int)ChargeUnit.TYPE.COIN;
                charge_data = ChargeData.getCoinShop();
            }

            string _charge_type = MenuString.getChargeTypeString(charge_type);
            string _price_count = StaticTools.getNumberCommaString(charge_data.getPriceCount(this.iShopIndex));
            int price_type = charge_data.getPriceType(this.iShopIndex);
            int price = charge_data.getPrice(this.iShopIndex);
            int msg_id = 27;
            if (price_type == (int)ChargeUnit.PriceType.PRICE_BY_WON)
            {
                msg_id = 26;
            }
            string message = StaticTools.subNextStrig(MenuString.loadSourceText(6, msg_id), "@@").Replace("*00", _charge_type).Replace("*01", _price_count);
            string price_string = MenuString.getAssetString(price_type, price);
            window.GetComponent<YesNoWindowMgr>().set((int)YesNoWindowMgr.EVENT_TYPE.BUY_ITEM, message, price_string, delegate (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button)
            {
                if (button == YesNoWindowMgr.BUTTON.YES)
                {
                    this.sendFunction();
                }
            });
        });
    }

    public void onTimer(int timer_id)
    {
        if (timer_id == ID_SPECIAL_TIMER)
        {
            this.makeSpecailWindow();
        }
    }

    public void makeSpecailWindow()
    {
        if (this.mMainHandler != null)
        {
            this.mMainHandler.makeSpecailWindow();
        }
        else if (this.mSpecialWindow == null)
        {
            GameObject prefeb = Resources.Load("Prefabs/Shop/SpecialWindow") as GameObject;
            this.mSpecialWindow = GameObject.Instantiate(prefeb, this.transform) as GameObject;
            this.mSpecialWindow.SetActive(true);
        }
    }

    public void destorySpecialWindow()
    {
        Destroy(this.mSpecialWindow);
    }

    public void makeTimerWindow(int window_id, string str, double timer_time, TimerWindowListener listener)
    {
        if (this.mMainHandler != null)
        {
            PopupWindowData data = new PopupWindowData((int)PopupWindowHandler.WINDOW_TYPE.POPUP_TIMER_WINDOW);
            PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
            {
                window.GetComponent<TimerWindowMgr>().set(window_id, str, timer_time, listener);
            });
        }
        else
        {
            GameObject prefeb = Resources.Load("Prefabs/Window/TimerWindow") as GameObject;
            this.mTimerWindow = GameObject.Instantiate(prefeb, this.transform) as GameObject;
            this.mTimerWindow.SetActive(true);
            this.mTimerWindow.GetComponent<TimerWindowMgr>().set(window_id, str, timer_time, listener);
        }
    }

    public void destroyTimerWindow()
    {
        Destroy(this.mTimerWindow);
    }


    public void showTopMenu()
    {
        Log.Print("=============showTopMenu()");
        Log.Print("GlobalData.getDiamondCount() = " + GlobalData.getDiamondCount());
        Log.Print("GlobalData.getCoinCount() = " + GlobalData.getCoinCount());

        if (this.mTopMenu != null)
        {
            this.mTopMenu.GetComponent<TopMenuMgr>().setDiamondCount();
            this.mTopMenu.GetComponent<TopMenuMgr>().setCoinCount();
        }
    }

    public void updateTopMenu()
    {
        if (this.mTopMenu != null)
        {
            this.mTopMenu.GetComponent<TopMenuMgr>().stepupDiamondCount();
            this.mTopMenu.GetComponent<TopMenuMgr>().stepupCoinCount();
        }
    }
}
