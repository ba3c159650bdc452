/*
 * Runs the menu scene of a Unity game as a singleton MonoBehaviour. It does one-time setup, takes
 * the player through a chain of startup popups, then shows either the title page or the main menu,
 * and opens or closes each menu page and window as a child prefab. Init can be called again and
 * again: each startup gate opens a popup and returns, and that popup's close callback calls Init,
 * so logo, GDPR, terms and title come in order over several passes. Static flags keep that
 * progress across scene reloads, and on return from a game Init reports the result and advances
 * the tutorial. The focus and quit handlers reschedule local notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainHandlerMgr : MonoBehaviour
{
    /// <summary>
    /// WIDTH is the reference width that setCanvasSize keeps. HEIGHT / WIDTH = 800 / 1280 = 0.625
    /// is the aspect-ratio threshold used there.
    /// </summary>
    public const int WIDTH = 1280;
    public const int HEIGHT = 800;
    public const bool MENU_DEBUG = false;
    public const bool GAME_DEBUG = false;
    public const bool TRY_MODE = false;
    public const bool TEST_DEBUG = false;
    public const bool AUTOPLAY = false;
    public const bool bCheatOn = false;

    // Top menu types under the name the mail window uses.
    public static class TOPMENU_TYPE { public const int TOPMENU_NORMAL = TopMenuMgr.TYPE_ALL; }

    /// <summary>
    /// Set in the inspector. setStageActive turns on only element 0 and turns off every other
    /// element.
    /// </summary>
    [SerializeField]
    private GameObject[] Stage;
	/// <summary>
	/// Each of these fields holds the one live instance of its prefab, parented under this object.
	/// A make* method creates the prefab only while its field compares equal to null, which Unity
	/// also reports for an object destroyed in an earlier frame.
	/// </summary>
	private GameObject mBackground;
	private GameObject mTitlePage;
	private GameObject menuTop;
	private GameObject mMainMenu;
	private GameObject menuItem;
	private GameObject menuStage;
	private GameObject menuCharacter;
	private GameObject menuWeapon;
	private GameObject menuCard;

	private GameObject mShopWindow;
	private GameObject mSpecialWindow;
    private GameObject menuMission;
    private GameObject menuMail;
    private GameObject menuLottery;
    private GameObject menuOption;
	private GameObject menuBonus;
	private GameObject mBossWindowBoss;

	private GameObject menuReward;
	private GameObject menuRanking;
	private GameObject menuDailyWindow;
	private GameObject yesnoWindow;
	private GameObject mTimerWindow;
	private GameObject mWeaponEventWindow;
	private GameObject mStageRewardWindow;
	private GameObject mLevelUpWindow;
	private GameObject mRewardWindow;
	private GameObject mRewardListWindow;
	private GameObject mWeaponUpgradeWindow;
	private GameObject mTutorialPage;
	private GameObject mProgressBar;

	/// <summary>
	/// These flags are static, so they outlive scene reloads for as long as the app runs. When the
	/// menu scene loads again after a game, Init skips one-time setup, the logo and the title, and
	/// goes straight to the main-menu branch.
	/// </summary>
	private static bool bInit = false;
	private static bool bTitle = false;
    private static bool bLogo = false;
	private static bool bMainMenu = false;
	private bool bMoregameDownloaded = false;
	private static bool bShowMoregame = false;
    private bool bCheckMoreGame = false;

    /// <summary>
    /// Holds the first instance to reach Awake. getInstance hands it to other code, and Init uses
    /// it when it levels up the tutorial weapon.
    /// </summary>
    private static MainHandlerMgr Instance;
    // Use this for initialization
    void Awake()
    {
		// vSyncCount must be 0, because Unity ignores targetFrameRate while vsync is on.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;

        // If an instance is already alive, the newcomer destroys its own GameObject and returns
        // before registering itself, so only one manager stays active.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
		// 광고
		GameObject ad = new GameObject ();
		ad.AddComponent<ADMonoBehaviour>();
    }

    public static MainHandlerMgr getInstance()
    {
        return Instance;
    }

    void Start()
    {
        // The order matters. The canvas is scaled before Init creates any prefab, and the stage
        // objects are switched last.
        setCanvasSize();
        Init();
        setStageActive();
    }

    void setCanvasSize()
    {
        // r is the screen aspect as height over width. At 1024x768, r = 0.75, which is at or above
        // 0.625, so the reference resolution becomes (1280, 960). At 2400x1080, r = 0.45 and the
        // CanvasScaler keeps its existing reference resolution.
        float r = (float)Screen.height / (float)Screen.width ;

        if (0.625f <= r)
        {
            GetComponentInParent<CanvasScaler>().referenceResolution = new Vector2(WIDTH, WIDTH * r);
        }
    }

    void OnDestroy()
    {
    }

    void LateUpdate()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each pass stops at the first gate that still applies: logo, GDPR, terms. The callback of
    /// that gate's popup closes the popup and calls Init again. Only a pass that gets past every
    /// gate builds the title page or the main menu.
    /// </summary>
    public void Init()
    {
        // The data handlers are initialized and the save file is loaded only once per app run,
        // before any country, GDPR or terms query runs.
        if (!bInit)
        {
            bInit = true;
            GameStartData.Init();
            GameResultData.Init();
            GlobalData.Init();
            DataStoreHandler.Init();
            ChargeData.init();
            NotificationMgr.Init();

            VelrovoSave.loadFile();

            VelrovoCommon.GetCountryCode();
            VelrovoCommon.GetGDPRCountryCode();
            VelrovoCommon.GetTermsAgree();
            
            // The dark background covers the screen while the startup popups are up. It is
            // destroyed once every gate has passed.
            makeBackground();
        }
        
		// progress_bar
        ProgressManager.SetProgressBar(this.transform);
       
        //로고
        if (!bLogo)
        {
            // bLogo is set before the popup opens, so the pass started by the close callback skips
            // this block.
            bLogo = true;
            PopupWindowData terms_data = new PopupWindowData(15);//로고
            PopupWindowHandler.getInstance().addWindow(terms_data, delegate (GameObject window)
            {
                window.GetComponent<LogoMgr>().SetClose(delegate ()
                 {
                     PopupWindowHandler.getInstance().deleteWindow(terms_data.iIndex);  
                     Init();
                     
                 });
            });

            return;
        }
        
        //GDPR
        if (VelrovoCommon.checkGDPRCountry())
        {
            PopupWindowData data = new PopupWindowData(12);
                PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
                {
                    window.GetComponent<GDPRManager>().ShowGDPRRead(delegate ()
                    {
                        GameObject.Destroy(window); 
                        Init();
                    });
                });
            return;
        }
      
  		// Cleared on every pass that reaches this point. MoreGame calls Init again only while this
  		// flag is true.
  		bCheckMoreGame = false;
        //이용약관
        if (!VelrovoCommon.isTermsAgree)
        {
            PopupWindowData terms_data = new PopupWindowData(14);
            PopupWindowHandler.getInstance().addWindow(terms_data, delegate (GameObject window)
            {
                window.GetComponent<TermsManager>().SetClose(delegate ()
                {
                    // The agreement is read again before Init runs, so the next pass sees the
                    // updated isTermsAgree. If the player has still not agreed, the terms window
                    // opens again.
                    VelrovoCommon.GetTermsAgree();
                   
                    PopupWindowHandler.getInstance().deleteWindow(terms_data.iIndex);
                    Init();
                });
            });
            return;
        }

        destroyBackground();
        // On the first pass the title page is shown. Later passes, after resetTitle or a return
        // from a game, build the main menu instead.
        if (!bTitle)
        {
            bTitle = true;
            VelrovoSave.addTitleShowCount(); // 타이틀 화면 노출 회수 증가
            makeTitlePage();
        }
        else
        {
            GlobalData.getOptionData ().playBGM ();
            makeTopMenu(0);
            makeMainMenu();

            bMainMenu = true;
            
            // The tutorial handler may be null. In that case both the tutorial page and the later
            // tutorial step are skipped.
            TutorialHandler tutorial_handler = GlobalData.getTutorialHandler();
            if (tutorial_handler != null)
			{
				if( !GlobalData.getTutorialHandler().isTutorialEnd() )
				{
					makeTutorialPage(TutorialPageMgr.TUTORIAL_TYPE.TUTORIAL);
				}
			}
            GlobalData.getMissionHandler().SetMissionCompleteParent(transform);
            // mGameType is not NONE only when this scene was reached from a game. mResultCode then
            // tells a finished game, whose result is applied and sent, from one with no result,
            // which only saves data.
            if (GameStartData.mGameType != GameDefine.GAMETYPE.NONE)
            {
                if (GameResultData.mResultCode != GameResultData.RESULTCODE.NONE)
                {
                    GlobalData.getMissionHandler().setGameResultAcheivement();

                    // A double-bonus value of 0 is raised to 1, and any other value is kept.
                    if (GlobalData.getDoubleBonus() == 0)
                        GlobalData.setDoubleBonus(1);

                    DataQueue dataqueue = new DataQueue(125);
                    GameEndPacket packet = new GameEndPacket();
                    packet.send(GameStartData.mGameType, GameStartData.mAreaIndex, GameStartData.mStageIndex, dataqueue);
                }
                else
                {
                    DataStoreHandler.save(null);
                }

                // While the tutorial is running, the state is advanced and the method returns
                // early. In that case the top-menu update and the popup scheduler are skipped for
                // this pass.
                if (tutorial_handler != null && !tutorial_handler.isTutorialEnd())
                {
                    tutorial_handler.setNextState();

                    // When the state reaches 15, the K_9 weapon is leveled up through the
                    // WeaponTimerHandler on this object.
                    if (tutorial_handler.getState() == 15)
                    {
                        PrefabManager.WEAPON weapon_id = PrefabManager.WEAPON.K_9;
                        getInstance().gameObject.GetComponent<WeaponTimerHandler>().levelupProc(GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id));
                    }
                    return;
                }

                updateTopMenu();
            }

            // This runs on every main-menu pass that is not cut short by the tutorial, whether or
            // not the player came back from a game.
            MainMenuPopupWindowScheduler.doPopupWindowScheduler();

            if (GameStartData.mGameType == GameDefine.GAMETYPE.STAGE)
            {
                MainMenuPopupWindowScheduler.checkStageRewardWindow();
            }
        }
    }

    public void resetTitle()
    {
        // Only the flag is cleared. The next call to Init then builds the title page again instead
        // of the main menu.
        bTitle = false;
    }

    void OnApplicationFocus(bool focus)
    {
        // Losing focus clears every pending notification, schedules a fresh set and records the
        // pause time. Regaining focus only cancels, so no reminder fires while the app is in use.
        if (!focus)
        {
            // 로컬 푸시 관련
            CancelAllNotification();
            SetNotification();
			Times.SetPauseTime();
        }
        else
        {
            CancelAllNotification();
        }
    }

    void OnApplicationQuit()
    {
        // Quitting reschedules notifications the same way as losing focus, but no pause time is
        // recorded.
        CancelAllNotification();
        SetNotification();
    }

    void CancelAllNotification()
    {
        // 모든 노티피 정지
        NotificationMgr.Cancel();
    }

    void SetNotification()
    {
        // Any exception while scheduling is swallowed, so a failure here never stops the focus or
        // quit handler.
        try
        {
            // If push notifications are turned off, nothing is scheduled. Because the handlers
            // always cancel first, no notifications are left pending.
            if (!GlobalData.getOptionData().getOptionData().isPushOn())
            {
                return;
            }

            // 푸쉬 알림을 설정한다.
            string msg = MenuString.loadText(24, 0);

            // Notifications 0 and 1 each get the text from MenuString row 24 at the same column
            // and their time value from EventAlarmHandler.EVENT_HOUR at the same index.
            int min = EventAlarmHandler.EVENT_HOUR[0];
            NotificationMgr.Set(0, "Pixel Zombie Hunter", msg, min);

            msg = MenuString.loadText(24, 1);
            min = EventAlarmHandler.EVENT_HOUR[1];
            NotificationMgr.Set(1, "Pixel Zombie Hunter", msg, min);

        }
        catch { }
    }

    void setStageActive()
    {
        // The area is always 0, so Stage[0] is shown and every other element is hidden. An empty
        // array makes the loop do nothing.
        int area_index = 0;

        int count = Stage.Length;
        for (int i = 0; i < count; ++i)
        {
            if (i == area_index)
            {
                Stage[area_index].SetActive(true);
            }
            else
            {
                Stage[i].SetActive(false);
            }
        }
    }

	public void makeBackground()
	{
		if (mBackground == null)
		{
			GameObject tempObj = Resources.Load ("Prefabs/DarkBackground") as GameObject;
			mBackground = Instantiate (tempObj, transform);
			mBackground.SetActive (true);
		}
	}

	public void destroyBackground()
	{
		// mBackground is left assigned. Unity makes it compare equal to null once the object is
		// destroyed at the end of the frame.
		Destroy (mBackground);
	}

	public void makeTitlePage()
	{
		if (mTitlePage == null)
		{
			GameObject tempObj = Resources.Load ("Prefabs/TitlePage") as GameObject;
			mTitlePage = Instantiate (tempObj, transform);
			mTitlePage.SetActive (true);
		}
	}

	public void destroyTitlePage()
	{
		Destroy (mTitlePage);
	}

    /// <summary>
    /// type is applied before the menu is activated, and the counters are then filled directly
    /// through setTopMenu. If a top menu already exists, the call does nothing, including ignoring
    /// the new type.
    /// </summary>
    public void makeTopMenu(int type)
    {
        if (menuTop == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/TopMenu") as GameObject;
            menuTop = Instantiate(tempObj, transform);
            menuTop.GetComponent<TopMenuMgr>().setType(type);
            menuTop.SetActive(true);

            setTopMenu();
        }
    }

    public void destroyTopMenu()
    {
        Destroy(menuTop);
    }

    public void setTopMenuType(int type)
    {
        if (menuTop != null)
        {
            menuTop.GetComponent<TopMenuMgr>().setType(type);
        }
    }

    public void setTopMenuSetActive(bool state)
    {
        if (menuTop != null)
        {
            menuTop.SetActive(state);
        }
    }

    /// <summary>
    /// updateTopMenu uses the stepup calls, while setTopMenu uses the set calls. Init calls
    /// updateTopMenu after a return from a game, and makeTopMenu calls setTopMenu when the menu is
    /// first built.
    /// </summary>
    public void updateTopMenu()
    {
        if (menuTop != null)
        {
            menuTop.GetComponent<TopMenuMgr>().stepupLevel();
            menuTop.GetComponent<TopMenuMgr>().stepupCoinCount();
            menuTop.GetComponent<TopMenuMgr>().stepupDiamondCount();
            menuTop.GetComponent<TopMenuMgr>().setMark();
        }
    }

    public void setTopMenu()
    {
        if (menuTop != null)
        {
            menuTop.GetComponent<TopMenuMgr>().setLevel();
            menuTop.GetComponent<TopMenuMgr>().setCoinCount();
            menuTop.GetComponent<TopMenuMgr>().setDiamondCount();
            menuTop.GetComponent<TopMenuMgr>().setMark();
        }
    }

	// duplication window로 인해 닫았다가 열때가 있는데 그때 여는 윈도우 순서로 인해
	// 뒤로 가렸다가 앞으로 나와서 가림현상 방지용

    public void setTopMenuLastSibling()
    {
        if (menuTop != null)
        {
            // Moving the top menu to the last sibling draws it over every window created before it
            // under the same parent.
            menuTop.transform.SetAsLastSibling();
        }
    }

    public void makeMainMenu()
    {
        if (mMainMenu == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/MainMenu/MainMenu") as GameObject;
            mMainMenu = Instantiate(tempObj, transform);
            mMainMenu.SetActive(true);
        }
    }

    public void destroyMainMenu()
    {
        Destroy(mMainMenu);
    }

	public static bool isMainMenuStarted()
	{
		return bMainMenu;
	}

    /// <summary>
    /// With the default second argument, calling with only true shows the main menu and hides the
    /// top menu. The top menu is raised to the front only when it is shown.
    /// </summary>
    public void SetMainMenuActive( bool main_menu_state, bool top_menu_state = false )
    {
        if (mMainMenu != null)
        {
            mMainMenu.GetComponent<MainMenuMgr>().setMainMenuActive(main_menu_state);
        }
        if(menuTop != null)
        {
            menuTop.SetActive(top_menu_state);
            if( top_menu_state == true)
            {
                setTopMenuLastSibling();
            }
        }
    }

    /// <summary>
    /// If the page already exists, the call does not create it again, but the main menu is still
    /// hidden and the top menu shown. Pages that cover the screen follow this same make/destroy
    /// pattern.
    /// </summary>
    public void makeItem(GameDefine.GAMETYPE game_type)
    {
        if (menuItem == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/Item/ItemPage") as GameObject;
            menuItem = Instantiate(tempObj, transform);
            menuItem.SetActive(true);
            // The game type is set after activation, so any code that runs when the page becomes
            // active does not yet see it.
            menuItem.GetComponent<ItemMgr>().setGameType(game_type);
        }
		SetMainMenuActive( false, true );
    }

    public void destroyItem()
    {
        Destroy(menuItem);
		SetMainMenuActive( true, true );
    }

    public void makeStage()
    {
        if (menuStage == null)
        {


            GameObject tempObj = Resources.Load("Prefabs/Stage/StagePage") as GameObject;
            menuStage = Instantiate(tempObj, transform);
            menuStage.SetActive(true);
        }
    }

    public void destroyStage()
    {
        Destroy(menuStage);
    }

    public void makeCharacter()
    {
        if (menuCharacter == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/Character/CharacterPage") as GameObject;
            menuCharacter = Instantiate(tempObj, transform);
            menuCharacter.SetActive(true);
        }
    }

    public void destroyCharacter()
    {
		// The character page saves its data before it is destroyed. On a second call after the
		// destroy has taken effect, the null check skips the save.
		if( menuCharacter != null )
			menuCharacter.GetComponent<CharacterMgr>().SaveData();

        Destroy(menuCharacter);
    }

    public void makeWeapon()
    {
        if (menuWeapon == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/Weapon/WeaponPage") as GameObject;
            menuWeapon = Instantiate(tempObj, transform);
            menuWeapon.SetActive(true);
        }
		SetMainMenuActive( false, true );
    }

    public void destroyWeapon()
    {
        Destroy(menuWeapon);
		SetMainMenuActive( true, true );
    }

    /// <summary>
    /// This reads true from the moment the page is created until Unity reports the destroyed object
    /// as null at the end of the frame in which destroyWeapon ran.
    /// </summary>
    public bool isWeaponPage()
    {
        if (menuWeapon != null)
        {
            return true;
        }

        return false;
    }

    public void makeCard()
    {
        if (menuCard == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/Card/CardPage") as GameObject;
            menuCard = Instantiate(tempObj, transform);
            menuCard.SetActive(true);
        }
		SetMainMenuActive( false, true );
    }

    public void destroyCard()
    {
        Destroy(menuCard);
		SetMainMenuActive( true, true );
    }

	/// <summary>
	/// If a shop window is already open, the call is ignored, and the new type, flags and callback
	/// are dropped.
	/// </summary>
	public void makeShopWindow( int type, bool is_show_all, bool is_special_popup, ShopWindowMgr.OnWindowClose callback = null )
	{
		if (mShopWindow == null)
		{
            GameObject tempObj = Resources.Load("Prefabs/Shop/ShopWindow") as GameObject;
			mShopWindow = Instantiate (tempObj, transform );
			mShopWindow.SetActive (true);
			mShopWindow.GetComponent<ShopWindowMgr>().init( type, is_show_all, is_special_popup );
			mShopWindow.GetComponent<ShopWindowMgr>().setCallBack( callback );
		}
	}

	public void destroyShopWindow()
	{
		Destroy (mShopWindow);
	}

	/// <summary>
	/// There is no null check, so a shop window must already exist when this is called.
	/// </summary>
	public void setShopDarkBackground( bool state )
	{
		mShopWindow.GetComponent<ShopWindowMgr> ().setDarkBackground (state);
	}

	public void makeSpecailWindow()
	{
		if (mSpecialWindow == null)
		{
			GameObject tempObj = Resources.Load ("Prefabs/Shop/SpecialWindow") as GameObject;
			mSpecialWindow = Instantiate (tempObj, transform);
			mSpecialWindow.SetActive (true);
		}
	}

	public void destroySpecialWindow()
	{
		Destroy (mSpecialWindow);
	}

    public void makeMissionWindow()
    {
        if (menuMission == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/Mission/MissionWindow") as GameObject;
            menuMission = Instantiate(tempObj, transform);
            menuMission.SetActive(true);
        }
		SetMainMenuActive( false, true );
    }

    public void destroyMissionWindow()
    {
        Destroy(menuMission);
		SetMainMenuActive( true, true );
    }

	public void makeMailWindow()
	{
		if (menuMail == null)
		{
			GameObject tempObj = Resources.Load ("Prefabs/Mail/MailWindow") as GameObject;
			menuMail = Instantiate (tempObj, transform);
			menuMail.SetActive (true);
		}
		SetMainMenuActive( false, true );
	}

	public void destroyMailWindow()
	{
		Destroy (menuMail);
		SetMainMenuActive( true, true );
	}

	public void makeLotteryWindow()
	{
		if (menuLottery == null)
		{
			GameObject tempObj = Resources.Load ("Prefabs/Lottery/LotteryWindow") as GameObject;
			menuLottery = Instantiate (tempObj, transform);
			menuLottery.SetActive (true);
		}
		SetMainMenuActive( false, true );
	}

	public void destroyLotteryWindow()
	{
		Destroy (menuLottery);
		SetMainMenuActive( true, true );
	}

    public void makeOptionWindow()
    {
        if (menuOption == null)
        {
            GameObject tempObj = Resources.Load("Prefabs/Window/OptionWindow") as GameObject;
            menuOption = Instantiate(tempObj, transform);
            menuOption.SetActive(true);
            menuOption.GetComponent<OptionWindowMgr>().SetISMenu();
        }
		// The option, bonus and boss windows hide both the main menu and the top menu. Closing any
		// of them restores both.
		SetMainMenuActive( false, false );
    }

    public void destroyOptionWindow()
    {
        Destroy(menuOption);
		SetMainMenuActive( true, true );
    }

	public void makeBonusWindow()
	{
		if (menuBonus == null)
		{
			GameObject tempObj = Resources.Load("Prefabs/Window/BonusWindow") as GameObject;
			menuBonus = Instantiate(tempObj, transform);
			menuBonus.SetActive(true);
		}
		SetMainMenuActive( false, false );
	}

	public void destroyBonusWindow()
	{
		Destroy(menuBonus);
		SetMainMenuActive( true, true );
	}

	public void makeBossWindow()
	{
		if( mBossWindowBoss == null )
		{
			GameObject tempObj = Resources.Load("Prefabs/Window/BossWindow") as GameObject;
			mBossWindowBoss = Instantiate( tempObj, transform );
			mBossWindowBoss.SetActive( true );
		}
		SetMainMenuActive( false, false );
	}

	public void destroyBossWindow()
	{
		Destroy( mBossWindowBoss );
		SetMainMenuActive( true, true );
	}

	public void makeRankingRewardWindow()
	{
		if( menuReward == null )
		{
			GameObject tempObj = Resources.Load("Prefabs/RankingRewardWindow") as GameObject;
			menuReward = Instantiate( tempObj, transform );
			menuReward.SetActive( true );
		}
	}

	public void destroyRankingRewardWindow()
	{
		Destroy( menuReward );
	}

	public void makeRankingWindow()
	{
		if( menuRanking == null )
		{
			GameObject tempObj = Resources.Load("Prefabs/RankingWindow") as GameObject;
			menuRanking = Instantiate( tempObj, transform );
			menuRanking.SetActive( true );
		}
	}

	public void destroyRankingWindow()
	{
		Destroy( menuRanking );
	}

	/// <summary>
	/// Once the tutorial has ended, the player must confirm through the weapon-list popup before a
	/// game starts. During the tutorial, the game data is set and the Load scene starts at once.
	/// </summary>
	public void startStageGame( GameDefine.GAMETYPE game_type, int area_index, int stage_index, bool is_auto  )
	{
		if (GlobalData.getTutorialHandler().isTutorialEnd())
		{
			PopupWindowData weapon_list_window_close_data = new PopupWindowData(17);
			PopupWindowHandler.getInstance().addWindow(weapon_list_window_close_data, delegate (GameObject window)
			{
				window.GetComponent<WeaponHaveListMgr>().SetButtonClick(delegate (WeaponHaveListMgr script, WeaponHaveListMgr.BUTTON button)
				{
					if (button == WeaponHaveListMgr.BUTTON.BATTLE)
					{
						PopupWindowHandler.getInstance().deleteWindow(weapon_list_window_close_data.iIndex);
                        // With no weapon taken along, the game does not start. After the player
                        // confirms the message, the stage, item and boss windows close and the
                        // weapon page opens with top-menu type 1.
                        if (GlobalData.getWeaponHandler().getBringWeaponCount() <= 0)
                        {
                            PopupWindowData weaponEmptyData = new PopupWindowData(11);
                            PopupWindowHandler.getInstance().addWindow(weaponEmptyData, delegate (GameObject _window)
                            {
                                string mainStr = StaticTools.subNextStrig(MenuString.loadSourceText(6, 19), "@");
                                _window.GetComponent<ConfirmWindowMgr>().set(mainStr, null, delegate ()
                                {
                                    PopupWindowHandler.getInstance().deleteWindow(weaponEmptyData.iIndex);
                                    destroyStage();
                                    destroyItem();
                                    destroyBossWindow();
                                    setTopMenuType(1);
                                    makeWeapon();
                                });
                            });
                        }
                        else 
                        {
                            // The start data and the game-load flag must be set before LoadScene,
                            // because the loaded scene and the next visit to this menu read them.
                            GameStartDataMgr.set(game_type, area_index, stage_index, is_auto);
                            GlobalData.setGameLoad(true);
                            SceneManager.LoadScene("Load");
                            // SceneManager.LoadScene does not switch scenes until the next frame,
                            // so the BGM is still stopped here.
                            GlobalData.getOptionData().stopBGM();
                        }
                    }
					else
					{
						PopupWindowHandler.getInstance().deleteWindow(weapon_list_window_close_data.iIndex);
					}
				});
			});
		}
		else
		{
			GameStartDataMgr.set( game_type, area_index, stage_index, is_auto );
			GlobalData.setGameLoad( true );
			SceneManager.LoadScene("Load");
			GlobalData.getOptionData().stopBGM();
		}
	}

	public void makeYesNoWindow( int window_id, string str_main, string str_icon, YesNoWindowMgr.OnButtonClick callback )
	{
		// Passing null for both button texts skips setButtonText, so the buttons keep the labels
		// from the prefab.
		makeYesNoWindow(window_id, str_main, str_icon, null, null, callback);
	}

	public void makeYesNoWindow( int window_id, string str_main, string str_icon, string str_yes, string str_no, YesNoWindowMgr.OnButtonClick callback )
	{
		// While a yes/no window is open, another request is ignored, including its callback.
		if (yesnoWindow == null)
		{
            GameObject tempObj = Resources.Load("Prefabs/Window/YesNoWindow") as GameObject;
			yesnoWindow = Instantiate (tempObj, transform );
			yesnoWindow.SetActive (true);
			yesnoWindow.GetComponent<YesNoWindowMgr>().set( window_id, str_main, str_icon, callback );
			if( str_yes != null || str_no != null )
			{
				yesnoWindow.GetComponent<YesNoWindowMgr>().setButtonText(str_yes, str_no);
			}
		}
	}

	public int getYesNoWindowID()
	{
		if( yesnoWindow != null )
		{
			return yesnoWindow.GetComponent<YesNoWindowMgr>().getWindowID();
		}
		else
		{
			// Returns 0 when no window is open.
			return 0;
		}
	}

	public void destroyYesNoWindow()
	{
		Destroy( yesnoWindow );
		// Clearing the field at once lets a makeYesNoWindow call in the same frame create a new
		// window, because Destroy only takes effect at the end of the frame.
		yesnoWindow = null;
	}

	public void makeRewardWindow( int window_id, string str_msg, string str_reward, RewardWindowListener listener )
	{
        // This creates a new window on every call, and the field keeps only the latest one.
        // destroyRewardWindow therefore removes only that last window. makeRewardListWindow and
        // makeTutorialPage behave the same way.
        GameObject tempObj = Resources.Load("Prefabs/Window/RewardWindow") as GameObject;
		mRewardWindow = Instantiate( tempObj, transform );
		mRewardWindow.SetActive( true );
		mRewardWindow.GetComponent<RewardWindowMgr>().set( window_id, str_msg, str_reward, listener );
	}

	public void destroyRewardWindow()
	{
		Destroy( mRewardWindow );
	}

	public void makeRewardListWindow( int window_id, int reward_type, RewardListWindowMgr.OnWindowClose callback )
	{
        GameObject tempObj = Resources.Load("Prefabs/Window/RewardListWindow") as GameObject;
		mRewardListWindow = Instantiate (tempObj, transform);
		mRewardListWindow.SetActive (true);
		mRewardListWindow.GetComponent<RewardListWindowMgr>().set(window_id, reward_type, callback);
	}

	public void destroyRewardListWindow()
	{
		Destroy (mRewardListWindow);
	}

	public void makeTutorialPage( TutorialPageMgr.TUTORIAL_TYPE type )
	{
        GameObject tempObj = Resources.Load("Prefabs/TutorialPage") as GameObject;
		mTutorialPage = Instantiate( tempObj, transform );
		mTutorialPage.SetActive( true );
		mTutorialPage.GetComponent<TutorialPageMgr> ().setTutorialType (type);
	}

	public bool chekcReview()
	{
        // Returns true only when the preview flag is still 0 and the last opened stage is 5 or
        // higher in area 0. For example, area 0 with stage 5 gives true, and area 1 gives false.
        if (GlobalData.getPreviewWindow() == 0 && GlobalData.getStageHandler().getLastOpenAreaIndex() == 0
			&& GlobalData.getStageHandler().getLastOpenStageIndex() >= 5 )
        {
            return true;
        }
		return false;
	}

	public void makeReviewWindow()
	{
        PopupWindowData review_show_data = new PopupWindowData(8);
        PopupWindowHandler.getInstance().addWindow(review_show_data, delegate (GameObject window)
        {
	        string str_main = MenuString.loadText(6, 64).Replace("%s", "Pixel Zombie Hunter");
			window.GetComponent<YesNoWindowMgr>().set(0, str_main, null, delegate (YesNoWindowMgr script, YesNoWindowMgr.BUTTON button)
           {
               if (button == YesNoWindowMgr.BUTTON.YES)
               {
		            Application.OpenURL("market://details?id=com.velrovo.pixelking");
               }
               // Whichever button is pressed, the flag is set to 1 and saved, so chekcReview
               // returns false from then on.
               GlobalData.setPreviewWindow(1);
			   DataStoreHandler.save(null);
            });
        });
	}

    public bool StartMoreGame()
    {
        // With a connection, and before the first more-game run, the coroutine starts and the
        // method returns true. Otherwise the method only marks the first run as done and returns
        // false.
        if (Application.internetReachability != NetworkReachability.NotReachable
			&& !VelrovoCommon.isFirstShowMoreGame)
        {
			// A title count below 1 sets bShowMoregame before the coroutine starts.
			if(VelrovoSave.GetTitleShowCount() < 1)
				bShowMoregame = true;  //1번째 타이틀 경우 내부광고 노출 안 됨
				
			StartCoroutine(MoreGame());
            return true;
        }
        VelrovoCommon.isFirstShowMoreGame = true;
        bShowMoregame = true;
        return false;
	}
    
    public IEnumerator MoreGame()
    {
        // isFirstShowMoreGame is set only after MoreGameManager has finished initializing.
        yield return StartCoroutine(MoreGameManager.Instance.Initialize());
        VelrovoCommon.isFirstShowMoreGame = true;
        if (bCheckMoreGame)
        {
            Init();
        }
    }

    public void ShowMoreGame()
    {
        // Every path ends in Init, either at once or from the popup's close callback, so startup
        // always goes on after this check.
        if (Application.internetReachability != NetworkReachability.NotReachable
			&& VelrovoSave.GetTitleShowCount() >= 1)     //내부광고 타이틀 화면 노출 회수가 1번 일때는 카운트만 증가(이 때는 노출되지 않음)
        {
	       // With packages loaded, the in-app page is shown. With none, the platform's more-game
	       // screen opens and Init runs at once.
	       if (MoreGameManager.Instance.moreGamePackages.Count > 0)
            	{
            		ProgressManager.destoryProgressBar();
            	    PopupWindowData data = new PopupWindowData(13);
            	    PopupWindowHandler.getInstance().addWindow(data, delegate (GameObject window)
            	        {
            	            window.GetComponent<MoreGamePageManager>().SetMoreGame(delegate () 
            	            {
            	                window.GetComponent<MoreGamePageManager>().destory();
            	                PopupWindowHandler.getInstance().deleteWindow(data.iIndex);
            	                Init();
            	            });
            	        });
            	}
	            else 
            	{
            	    PlatformToolsManager.Instance.OpenMoregame();
            	    ProgressManager.destoryProgressBar();
            	    Init();
            	}
        }
        else
        {
           Init();
        }
    } 

    public static Transform GetTransformInChildren(GameObject parent, string name)
    {
        // The passing true also returns inactive children, and the results include parent itself.
        // The first exact name match is returned, and null is returned when nothing matches.
        Transform[] childrens = parent.GetComponentsInChildren<Transform>(true);
        if (childrens != null)
        {
            for (var i = 0; i < childrens.Length; i++)
            {
                if (childrens[i].name.Equals(name))
                {
                    return childrens[i];
                }
            }
        }

        return null;
    }
}
