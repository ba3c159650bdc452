/*
 * Controls a mission window with two toggle tabs, missions and achievements, that share one scroll
 * view. Awake loads the mission sprites, finds the MainHandler object, and labels the tabs and the
 * receive-all button. It also wires each toggle so that a change plays the select sound, updates
 * the tab visuals and reloads the scroll view with type 0 for missions or 1 for achievements.
 * Start selects the mission tab and sets each tab's badge from the mission handler's counts. The
 * back button returns to the main menu through MainHandlerMgr and releases the sprites that Awake
 * loaded; OnDestroy releases them as well.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionWindowMgr : MonoBehaviour
{
    private MainHandlerMgr mMainHandler = null;

    private GameObject mBackButton = null;
    private GameObject mMissionTab = null;
    private GameObject mAchievementTab = null;
    private GameObject mScrollView = null;

    void Awake()
    {
        loadMissionSprite();

        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();

        mMissionTab = MainHandlerMgr.GetTransformInChildren(gameObject, "MissionTab").gameObject;
        TextHelper.SetText(mMissionTab.GetComponentInChildren<Text>(), new Vector2(0, 10), new Vector2(200, 120),
            "任务", 100, "NanumGothic");
        // The listener runs on every value change, both on and off, and reloads type 0 either way,
        // so turning this tab off also triggers a load.
        mMissionTab.GetComponent<Toggle>().onValueChanged.AddListener((value) => 
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

            setTabState(mMissionTab, value);
            updateMissionScrollData(0);
        });

        mAchievementTab = MainHandlerMgr.GetTransformInChildren(gameObject, "AchievementTab").gameObject;
        TextHelper.SetText(mAchievementTab.GetComponentInChildren<Text>(), new Vector2(0, 10), new Vector2(200, 120),
            "成就", 100, "NanumGothic");
        // Same pattern as the mission tab, but loads type 1.
        mAchievementTab.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
        {
            GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

            setTabState(mAchievementTab, value);
            updateMissionScrollData(1);
        });

        mScrollView = MainHandlerMgr.GetTransformInChildren(gameObject, "MissionScrollView").gameObject;

        // Found by a fixed child path. If Board, MissionScrollView or ReceiveAllButton is renamed
        // in the prefab, Find returns null and GetComponent throws.
        TextHelper.SetText(transform.Find("Board/MissionScrollView/ReceiveAllButton/Text").GetComponent<Text>(),
            new Vector2(0, 10), new Vector2(200, 80), "全部领取", 60, "NanumGothic");
    }

    void OnDestroy()
    {
        releaseMissionSprite();
    }

    public void onBackButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        // If the handler was not found, the menu switch is skipped, but the sprites are still
        // released below.
        if (mMainHandler != null)
        {
            mMainHandler.makeMainMenu();

            mMainHandler.setTopMenuType(0);
            mMainHandler.destroyMissionWindow();
        }
        releaseMissionSprite();
    }

    /// <summary>
    /// Runs after Awake has cached the tabs. It sets the visuals through TabMgr instead of
    /// Toggle.isOn, so the toggle listeners do not fire and no sound plays.
    /// </summary>
    void Start() 
    {
        setTabState(mMissionTab, true);
        setTabState(mAchievementTab, false);
        updateMissionScrollData(0);

        setMark();
    }

    private void setTabState(GameObject tabObject, bool state)
    {
        tabObject.GetComponent<TabMgr>().OnTabStateChanged(state);
    }

    /// <summary>
    /// type picks the list: 0 for missions and 1 for achievements, as passed by Start and the tab
    /// listeners.
    /// </summary>
    private void updateMissionScrollData(int type)
    {
        mScrollView.GetComponent<MissionScrollViewMgr>().LoadData(type);
    }

    /// <summary>
    /// Must stay the mirror of releaseMissionSprite: the same sheet path first, then the asset
    /// sprites.
    /// </summary>
    public void loadMissionSprite()
    {
        SpriteSheetManager.Load(SpriteMgr.getMissionMarkPath());

        SpriteMgr.LoadAssetSprites();
    }


    public void releaseMissionSprite()
    {
        SpriteSheetManager.RemoveSpriteByPath(SpriteMgr.getMissionMarkPath());

        SpriteMgr.RemoveAssetSprietes();
    }

    public void setMark()
    {
        // A tab shows its badge when the handler reports a positive count. For example,
        // getMissionCount returning 3 sets the mission mark, and 0 clears it. Both tabs pass false
        // as the second set argument.
        bool mark = false;

        // 任务
        mark = false;

        if (GlobalData.getMissionHandler().getMissionCount(true, false) > 0) {
            mark = true;
        }

        mMissionTab.GetComponent<MarkMgr>().set(mark, false);

        // 成就
        mark = false;

        if (GlobalData.getMissionHandler().getAchievementCount(true, false) > 0) {
            mark = true;
        }

        mAchievementTab.GetComponent<MarkMgr>().set(mark, false);
    }
}
