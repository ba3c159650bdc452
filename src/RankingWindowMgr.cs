/*
 * Runs the ranking window: Awake finds the main handler and the named child objects, and wires the
 * back button to MainHandlerMgr.destroyRankingWindow. Each tab toggle updates its tab's look and
 * reloads the scroll view with type 1 (stage), 2 (survival) or 3 (PvP). Start shows the stage tab
 * as selected and loads type 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingWindowMgr : MonoBehaviour
{
    MainHandlerMgr mMainHandler;

    GameObject mBackButton;

    GameObject mStageTab;
    GameObject mSurvivalTab;
    GameObject mPvPTab;
    GameObject mScrollView;

    void Awake()
    {
        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();

        mBackButton = MainHandlerMgr.GetTransformInChildren(gameObject, "BackButton").gameObject;
        mBackButton.GetComponent<Button>().onClick.AddListener(() => { mMainHandler.destroyRankingWindow(); });

        mStageTab = MainHandlerMgr.GetTransformInChildren(gameObject, "StageTab").gameObject;
        mStageTab.GetComponent<Toggle>().onValueChanged.AddListener((value) => {
            setTabState(mStageTab, value);
            updateRankingScrollData(1, value);
        });

        mSurvivalTab = MainHandlerMgr.GetTransformInChildren(gameObject, "SurvivalTab").gameObject;
        mSurvivalTab.GetComponent<Toggle>().onValueChanged.AddListener((value) => {
            setTabState(mSurvivalTab, value);
            updateRankingScrollData(2, value);
        });

        mPvPTab = MainHandlerMgr.GetTransformInChildren(gameObject, "PvPTab").gameObject;
        mPvPTab.GetComponent<Toggle>().onValueChanged.AddListener((value) => {
            setTabState(mPvPTab, value);
            updateRankingScrollData(3, value);
        });

        mScrollView = MainHandlerMgr.GetTransformInChildren(gameObject, "ScrollView").gameObject;
    }

	// Use this for initialization
	void Start ()
    {
        //기본은 스테이지 랭킹정보
        setTabState(mStageTab, true);
        setTabState(mSurvivalTab, false);
        setTabState(mPvPTab, false);
        mScrollView.GetComponent<RankingScrollViewMgr>().LoadData(1);
    }

    void setTabState(GameObject tabObject, bool state)
    {
        tabObject.GetComponent<TabMgr>().OnTabStateChanged(state);
    }

    /// <summary>
    /// The toggle value is not used, so a tab turning off reloads its own ranking type just as one
    /// turning on does.
    /// </summary>
    void updateRankingScrollData(int type, bool value)
    {
        mScrollView.GetComponent<RankingScrollViewMgr>().LoadData(type);
    }
}
