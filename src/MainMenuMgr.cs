/*
 * Runs the main menu. MainMenuMgr turns button clicks into sounds and calls on the main handler,
 * shows or hides its button groups together with the character board, sets notification marks, and
 * handles the rewarded-ad buttons and their rewards. MainMenuPopupWindowScheduler queues popups on
 * menu entry through static flags, running the first-entry checks once until destory() resets
 * them. PlayerRectMgr builds the slowly rotating player model placed on the character board, and
 * PopupWindowData holds one queued window request for PopupWindowHandler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuMgr : MonoBehaviour
{
    [SerializeField]
    private CharacterBoardMgr Character;

    [SerializeField]
    private GameObject MainButtons;
    [SerializeField]
    private GameObject LeftButtons;
    [SerializeField]
    private GameObject RightButtons;

    [SerializeField]
    private GameObject Debug;

    /// <summary>
    /// Found by name under this menu in Start and then toggled by SetAdButton.
    /// </summary>
    private GameObject AdButton;
    private GameObject DoubleAdButton;

    private MainHandlerMgr mMainHandler;
    private BossHandler mBossHandler;

    /// <summary>
    /// Static, so it outlives any one menu instance: the first shop opening in the process passes
    /// true as makeShopWindow's third argument, and every later one passes false.
    /// </summary>
    private static bool bShowSpecialWindow = false;

    private GUIStyle style = new GUIStyle();

    private bool isReadyRewardedAd;

    Texture2D moreGameTex;

    // Use this for initialization
    void Start ()
    {
        mMainHandler = MainHandlerMgr.getInstance();
        mBossHandler = GlobalData.getBossHandler();

        // Must come before any setMainMenuActive call, since the board's setShow works on the
        // model that setPlayer creates.
        Character.setPlayer(PrefabManager.PLAYER.PLAYER_1);

        setMark();

        AdButton = MainHandlerMgr.GetTransformInChildren(gameObject, "AdButton").gameObject;
        DoubleAdButton = MainHandlerMgr.GetTransformInChildren(gameObject, "DoubleAdButton").gameObject;

        // Both ad buttons start hidden until SetAdButton finds a rewarded ad ready.
        AdButton.SetActive(false);
        DoubleAdButton.SetActive(false);
        Debug.SetActive(false);
    }

    /// <summary>
    /// Hiding only sets the button groups' CanvasGroup alpha to 0; their GameObjects stay active.
    /// Marks are refreshed only on showing.
    /// </summary>
    public void setMainMenuActive(bool state)
    {
        Character.setShow(state);

        float alpha = 0;
        if (state)
        {
            alpha = 1.0f;
        }
        MainButtons.GetComponent<CanvasGroup>().alpha = alpha;
        LeftButtons.GetComponent<CanvasGroup>().alpha = alpha;
        RightButtons.GetComponent<CanvasGroup>().alpha = alpha;

        if (state)
        {
            setMark();
        }
    }

    public void setMark()
    {
        // Before the tutorial ends no mark is touched, so each keeps whatever state it already
        // had.
        if (!GlobalData.getTutorialHandler().isTutorialEnd())
        {
            return;
        }

        bool show_mark = false;
        if (GlobalData.getMissionHandler().getCompleteCount() > 0)
        {
            show_mark = true;
        }
        MainHandlerMgr.GetTransformInChildren(gameObject, "MissionButton").gameObject.GetComponent<MarkMgr>().set(show_mark);

        show_mark = false;
        // Normal and premium tickets are summed: 0 normal plus 1 premium still shows the lottery
        // mark.
        if ((GlobalData.getCardTicketCount() + GlobalData.getCardPremiumTicketCount()) > 0)
        {
            show_mark = true;
        }
        MainHandlerMgr.GetTransformInChildren(gameObject, "LotteryButton").gameObject.GetComponent<MarkMgr>().set(show_mark);
    }

    public void onStageButtonClick()
    {
        // The interstitial is shown only after the tutorial; the stage screen opens either way.
        if (TutorialHandler.getInstance().isTutorialEnd())
        {
            ADHelper.Instance.ShowInsert("stage");
        }
        mMainHandler.setTopMenuType(1);
        mMainHandler.makeItem(GameDefine.GAMETYPE.STAGE);
    }

    public void onSurvivalButtonClick()
    {
        if (TutorialHandler.getInstance().isTutorialEnd())
        {
            ADHelper.Instance.ShowInsert("survial");
        }
        mMainHandler.setTopMenuType(1);
        mMainHandler.makeItem(GameDefine.GAMETYPE.SURVIVAL);
    }

    public void onPvPButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
    }

    public void onCharacterButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        mMainHandler.setTopMenuType(1);
        mMainHandler.makeCharacter();
    }

    public void onWeaponButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        mMainHandler.setTopMenuType(1);
        mMainHandler.makeWeapon();
    }

    public void onShopButtonClick()
    {
        // The close callback re-shows the main menu, which is hidden right after the shop is
        // requested.
        mMainHandler.makeShopWindow(1, true, !bShowSpecialWindow, (ShopWindowMgr script) => {
            mMainHandler.SetMainMenuActive(true, true);
        });
        mMainHandler.SetMainMenuActive(false);
        bShowSpecialWindow = true;

        mMainHandler.setShopDarkBackground(false);
    }

    public void onMissionButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        mMainHandler.setTopMenuType(1);
        mMainHandler.makeMissionWindow();
    }

    public void onCardButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        mMainHandler.setTopMenuType(1);
        mMainHandler.makeCard();
    }

    public void onBonusButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        mMainHandler.makeBonusWindow();
    }

    public void onLotteryButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        mMainHandler.setTopMenuType(1);
        mMainHandler.makeLotteryWindow();
    }

    public void onBossButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        mMainHandler.makeBossWindow();
    }

    /// <summary>
    /// Background music stops and a progress bar appears before the video; the callback removes the
    /// bar for every result. SUCCESS and FAIL both grant 3 diamonds, save, and show the reward
    /// popup, while music is restarted here only on FAIL and CLOSE.
    /// </summary>
    public void OnAdButtonClick()
    {
        GlobalData.getOptionData().stopBGM();
        ProgressManager.makeProgressBar();
        AdHandler.GetInstance().showRewardVideo((AdHandler.RESULT result) =>
        {
            if (result == AdHandler.RESULT.SUCCESS || result == AdHandler.RESULT.FAIL)
            {
                int reward_type = 2;
                int reward_count = 3;

                GlobalData.plusDiamondCount(reward_count);
                DataStoreHandler.save();

                makeAdsRewardEvent(reward_type, reward_count);

                if (result == AdHandler.RESULT.FAIL)
                {
                    GlobalData.getOptionData().playBGM();
                }
            }
            else if (result == AdHandler.RESULT.CLOSE)
            {
                GlobalData.getOptionData().playBGM();
            }

            ProgressManager.destoryProgressBar();
        });
    }

    /// <summary>
    /// Same flow as OnAdButtonClick but granting 6 diamonds and storing a double bonus of 2;
    /// SetAdButton offers the double button only while getDoubleBonus() returns 1.
    /// </summary>
    public void OnDoubleAdButtonClick()
    {
        GlobalData.getOptionData().stopBGM();
        ProgressManager.makeProgressBar();
        AdHandler.GetInstance().showRewardVideo((AdHandler.RESULT result) =>
        {
            if (result == AdHandler.RESULT.SUCCESS || result == AdHandler.RESULT.FAIL)
            {
                int reward_type = 2;
                int reward_count = 6;

                GlobalData.setDoubleBonus(2);
                GlobalData.plusDiamondCount(reward_count);
                DataStoreHandler.save();

                makeAdsRewardEvent(reward_type, reward_count);

                if (result == AdHandler.RESULT.FAIL)
                {
                    GlobalData.getOptionData().playBGM();
                }
            }
            else if (result == AdHandler.RESULT.CLOSE)
            {
                GlobalData.getOptionData().playBGM();
            }

            ProgressManager.destoryProgressBar();
        });
    }

    public void makeAdsRewardEvent(int gift_type, int gift_count)
    {
        // window_data is captured by the close handler, so its iIndex is read when the window
        // closes, not when it is queued.
        PopupWindowData window_data = new PopupWindowData(9);

        PopupWindowHandler.getInstance().addWindow(window_data
            , (GameObject window) =>
            {
                window.GetComponent<CardRewardWindowMgr>().addCardReward(gift_type, gift_count);
                window.GetComponent<CardRewardWindowMgr>().SetClose(() => {
                    PopupWindowHandler.getInstance().deleteWindow(window_data.iIndex);
                    MainHandlerMgr.getInstance().updateTopMenu();
                });
            }
        );
    }

    /// <summary>
    /// At most one ad button is visible: none when no rewarded ad is ready, the double button when
    /// one is ready and the double bonus is 1, otherwise the single button.
    /// </summary>
    public void SetAdButton()
    {
        isReadyRewardedAd = AdHandler.GetInstance().IsReadyRewaredAd();
        if (!isReadyRewardedAd)
        {
            if (AdButton.activeSelf)
            {
                AdButton.SetActive(false);
            }

            if (DoubleAdButton.activeSelf)
            {
                DoubleAdButton.SetActive(false);
            }
        }
        else
        {
            if (isReadyRewardedAd)
            {
                if (GlobalData.getDoubleBonus() == 1)
                {
                    if (!DoubleAdButton.activeSelf)
                    {
                        DoubleAdButton.SetActive(true);
                    }
                    if (AdButton.activeSelf)
                    {
                        AdButton.SetActive(false);
                    }
                }
                else
                {
                    if (!AdButton.activeSelf)
                    {
                        AdButton.SetActive(true);
                    }
                    if (DoubleAdButton.activeSelf)
                    {
                        DoubleAdButton.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Polls the boss schedule every frame only while the left buttons are inactive; once
    /// setBossIconActive(true) activates them the check stops, and nothing here hides them again.
    /// </summary>
    private void Update()
    {
        if (mBossHandler != null)
        {
            if (LeftButtons.activeSelf == false)
            {
                if (mBossHandler.isBoss(Times.getNowTime()))
                {
                    LeftButtons.GetComponent<LeftButtonMgr>().setBossIconActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Re-reads the selected weapon's level-up and repair state for the wait image and name label
    /// without sliding the board.
    /// </summary>
    public void updateWeaponWaitImage()
    {
        Character.setWaitImage();
        Character.setWeaponName();
    }
}
public class MainMenuPopupWindowScheduler
{
    private const int ID_LOGINREWARD_WINDOW = 1;
    private const int ID_CARDREWARD_WINDOW = 3;
    private const int ID_ALARM_WINDOW = 5;
    private const int ID_ATTENDANCE_WINDOW = 6;
    private const int ID_PREVIEW_WINDOW = 7;
    private const int ID_SURVIVAL_REWARD = 8;
    private const int ID_PVP_REWARD = 9;
    private const int ID_NOT_CONNECTED = 10;

    /// <summary>
    /// These static flags persist across menu instances until destory() clears all four.
    /// </summary>
    private static bool bCheckWindow = false;
    private static bool bDisconnectedWindow = false;
    private static bool bFinishGame = false;
    private static bool bShowPreviewWindow = false;

    public static void destory()
    {
        bCheckWindow = false;
        bDisconnectedWindow = false;
        bFinishGame = false;
        bShowPreviewWindow = false;
    }

    public static void setFinishGame(bool state)
    {
        bFinishGame = state;
    }

    public static bool getFinishGame()
    {
        return bFinishGame;
    }

    /// <summary>
    /// The first call after start or destory() runs doFirst before doMenu; later calls run only
    /// doMenu.
    /// </summary>
    public static void doPopupWindowScheduler()
    {
        if (!bCheckWindow)
        {
            bCheckWindow = true;
            doFirst();
        }
        doMenu();
    }

    /// <summary>
    /// Before the tutorial ends doFirst queues nothing, yet bCheckWindow is already set, so these
    /// popups are not tried again until destory().
    /// </summary>
    private static void doFirst()
    {
        if (TutorialHandler.getInstance().isTutorialEnd())
        {
            Log.Print("EEEEEEEEEEEEEEEEE");
            Log.Print("GlobalData.isRecvLoginReward() = " + GlobalData.isRecvLoginReward());
            Log.Print("GlobalData.getCardData().isAttendance() = " + GlobalData.getCardData().isAttendance());
            if (GlobalData.isRecvLoginReward())
            {
                // The login-reward flag is cleared as soon as its popup is queued, so one flag set
                // yields one popup.
                GlobalData.setRecvLoginReward(false);
                PopupWindowHandler.getInstance().addWindow(new PopupWindowData(2));
            }

            if (GlobalData.getCardData().isAttendance())
            {
                PopupWindowData window_data = new PopupWindowData(ID_ATTENDANCE_WINDOW);
                PopupWindowHandler.getInstance().addWindow(window_data, (GameObject window) =>
                {
                    window.GetComponent<RewardListWindowMgr>().set(0, RewardListWindowMgr.TYPE.ATTENDANCE, () => {
                    });
                });
            }

            WeaponUnlockHandler unlockHandler = new WeaponUnlockHandler();
            if( unlockHandler != null )
            {
                unlockHandler.check();
                unlockHandler.release();
                unlockHandler = null;
            }
        }
    }

    private static void doMenu()
    {
        if (GlobalData.isLevelUp())
        {
            PopupWindowHandler.getInstance().addWindow(new PopupWindowData(1));

            GlobalData.setLevelUp(false);
        }

        checkUnlockWeapon();

        // Cleared on every menu pass, whatever setFinishGame stored.
        bFinishGame = false;
    }

    public static void setShowPreviewWindow( bool state )
    {
        bShowPreviewWindow = state;
    }

    public static void doTitle()
    {
    }

    public static void doFinishTutorial()
    {
        // The login reward is queued here directly; doFirst, which also handles it, runs inside
        // the scheduler only while bCheckWindow is still unset.
        if (GlobalData.isRecvLoginReward())
        {
            GlobalData.setRecvLoginReward(false);
            PopupWindowHandler.getInstance().addWindow(new PopupWindowData(2));
        }

        doPopupWindowScheduler();
    }

    public static void checkUnlockWeapon()
    {
        if (TutorialHandler.getInstance().isTutorialEnd())
        {
            WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();
            int weaponCount = weaponHandler.getWeaponCount();
            // Each weapon index that isUnlockWeapon reports gets show state 2 and its own card
            // popup carrying its ID, so several unlocks queue several popups in index order.
            for (int i = 0; i < weaponCount; i++)
            {
                if (weaponHandler.isUnlockWeapon(i))
                {
                    WeaponDataUnit weaponData = weaponHandler.getWeaponData(i);
                    if (weaponData != null)
                    {
                        weaponData.setShowState(2);
                        PopupWindowData window_data = new PopupWindowData(ID_CARDREWARD_WINDOW);
                        window_data.iWeaponID = weaponData.getID();
                        PopupWindowHandler.getInstance().addWindow(window_data);
                    }
                }
            }
        }
    }

    public static void checkStageRewardWindow()
    {
        StageSaveData stageHandler = GlobalData.getStageHandler();

        int iRankedArea = stageHandler.getLastRankedAreaIndex();
        int iRankedStage = stageHandler.getLastRankedStageIndex(iRankedArea);
        // Only the last stage of each group of four qualifies, e.g. ranked stage indexes 3, 7 and
        // 11, since 7 % 4 == 3.
        if (iRankedStage % 4 == 4 - 1)
        {
            int iOpenArea = stageHandler.getLastOpenAreaIndex();
            int iOpenStage = stageHandler.getLastStageIndex(iOpenArea);

            StageDataUnit openedStageData = stageHandler.getStageData(iOpenArea, iOpenStage);
            int iPlayCount = openedStageData.getPlayCount();
            // The last opened stage must have state 0 and no plays yet.
            if (openedStageData.getState() == 0 && iPlayCount == 0)
            {
                // && binds tighter than ||: the popup is queued when the stored reward area
                // differs, or when it matches but the reward stage is not the ranked stage + 1.
                // With ranked area 2, stage 7, a reward at area 2, stage 8 suppresses it, while
                // area 2, stage 4 queues it.
                if (stageHandler.getRewardAreaIndex() != iRankedArea || stageHandler.getRewardAreaIndex() == iRankedArea && stageHandler.getRewardStageIndex() != iRankedStage + 1)
                {
                    PopupWindowHandler.getInstance().addWindow(new PopupWindowData(4));
                }
            }
        }
    }
}
public class PlayerRectMgr : ViewController
{
    private GameObject mPlayer;
    private bool bRotate = false;

    private bool bRight = false;
    private int rightAngle = 0;
    private int leftAngle = 0;

    /// <summary>
    /// Spawns the player prefab under this rect with gravity off, registers weapon IDs 0 to 19 on
    /// its Player, and fixes it at scale 190, local position (0, -275, 2500) and a 150 degree yaw;
    /// bRotate makes Update spin it from then on.
    /// </summary>
    public void setPlayer(PrefabManager.PLAYER player_id)
    {
        bRotate = true;

        mPlayer = GameObject.Instantiate<GameObject>(PrefabManager.GetInstance().GetPlayerPrefab(player_id), transform);
        mPlayer.SetActive(true);

        Rigidbody rigidBody = mPlayer.GetComponent<Rigidbody>();
        rigidBody.useGravity = false;

        int iTotalWeaponCount = 20;
        for (int i = 0; i < iTotalWeaponCount; i++)
        {
            int weaponID = i;
            mPlayer.GetComponent<Player>().AddWeaponData((PrefabManager.WEAPON)weaponID, 1, 1f);
        }

        float boardScale = 190.0f;
        mPlayer.transform.localScale = new Vector3(boardScale, boardScale, boardScale);
        mPlayer.transform.localPosition = new Vector3(0.0f, -275.0f, 2500.0f);
        mPlayer.transform.localRotation = Quaternion.Euler(0.0f, 150.0f, 0.0f);

        mPlayer.GetComponent<Player>().SetShadowAutoPosition(false);
    }
    

    /// <summary>
    /// NONE skips equipping, but light probes are switched off in either case.
    /// </summary>
    public void equipWeapon(PrefabManager.WEAPON weapon_id)
    {
        if (weapon_id != PrefabManager.WEAPON.NONE)
        {
            mPlayer.GetComponent<Player>().EquipWeapon((int)weapon_id, false);
        }

        mPlayer.GetComponent<Player>().SetLightProbes(false);
    }

    private void Update()
    {
        if (mPlayer != null)
        {
            if (bRotate)
            {
                // 10 degrees per second about the local up axis, scaled by deltaTime so the speed
                // does not depend on frame rate: a full turn takes 36 seconds.
                float rot_speed = 10.0f;
                mPlayer.transform.Rotate(Vector3.up * rot_speed * Time.deltaTime);
            }
        }
    }
}
/// <summary>
/// One queued window request: window ID, optional weapon ID and creation callback, with iIndex
/// starting at -1 and mWindow at null.
/// </summary>
public class PopupWindowData
{
    public GameObject mWindow = null;
    public int iWindowID;
    public int iIndex = -1;
    public PrefabManager.WEAPON iWeaponID;
    public PopupWindowHandler.OnWindowCreate mCallback = null;

    public static class WINDOW_ID
    {
        public const int YES_NO = PopupWindowHandler.ID_YES_NO_WINDOW;
        public const int TIMER = PopupWindowHandler.ID_TIMER_WINDOW;
    }

    public PopupWindowData(int window_id)
    {
        // init() runs first because it resets iWindowID to 0; calling it after the assignment
        // would discard the passed ID.
        init();
        iWindowID = window_id;
    }

    public void init()
    {
        iIndex = -1;
        mWindow = null;
        iWindowID = 0;
    }
}
