/*
 * Runs the mail window. Awake loads the asset sprites that the cells' icons use, and OnDestroy
 * releases them. Start fills the scroll view and sets the button and tab labels. Closing, whether
 * from the back button or after an ad, plays a sound, rebuilds the main menu, resets the top menu
 * and has the main handler destroy this window.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailWindowMgr : MonoBehaviour
{
    private MainHandlerMgr mMainHandler;

    private GameObject mScrollView;

    void Awake()
    {
        loadMailSprite();

        mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();

        mScrollView = MainHandlerMgr.GetTransformInChildren(gameObject, "ScrollView").gameObject;
    }

    void OnDestroy()
    {
        releaseMailSprite();
    }
	
    public void onBackButtonClick()
    {                
        CloseProc();
    }

    public void CloseProc()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (mMainHandler != null) 
        {
            // The main menu and top menu are restored before the window is destroyed, so the main
            // handler finishes with its normal layout.
            mMainHandler.makeMainMenu();            
            mMainHandler.setTopMenuType(MainHandlerMgr.TOPMENU_TYPE.TOPMENU_NORMAL);
            mMainHandler.destroyMailWindow();
        }
    }

    /// <summary>
    /// Music stops and a progress bar shows while the ad runs. The window closes and music resumes
    /// only when the ad reports CLOSE, while the progress bar is removed for any result. With no ad
    /// ready, all of these happen at once.
    /// </summary>
    public void showAds()
    {
        GlobalData.getOptionData().stopBGM();

        ProgressManager.makeProgressBar();

        if (AdHandler.GetInstance().IsReadyInterstitialAd())
        {
            AdHandler.GetInstance().ShowInterstitialAd((result) =>
            {
                if (result == AdHandler.RESULT.CLOSE)
                {
                    GlobalData.getOptionData().playBGM();

                    CloseProc();
                }

                ProgressManager.destoryProgressBar();
            });
        }
        else
        {
            GlobalData.getOptionData().playBGM();
            ProgressManager.destoryProgressBar();
            CloseProc();
        }
    }

    // Use this for initialization
    void Start() 
	{
		// This runs in Start, after every Awake has run, so the scroll view already holds its mail
		// save data.
		mScrollView.GetComponent<MailScrollViewMgr>().LoadData();

		TextHelper.SetText(transform.Find("Board/ScrollView/ReceiveAllButton/Text").GetComponent<Text>(), new Vector2(0f, 10f), new Vector2(200f, 80f), "全部领取", 60, "NanumGothic"); 
		TextHelper.SetText(transform.Find("TabBar/MailTab/Text").GetComponent<Text>(), new Vector2(0f, 10f), new Vector2(200f, 120f), "邮件", 100, "NanumGothic"); 
	}
	
	void updateMissionScrollData() 
	{
        mScrollView.GetComponent<MailScrollViewMgr>().LoadData();
	}

	public void loadMailSprite()
    {
        SpriteMgr.LoadAssetSprites();
    }

    public void releaseMailSprite()
    {
        SpriteMgr.RemoveAssetSprietes();
    }
}
