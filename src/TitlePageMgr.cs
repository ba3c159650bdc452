/*
 * Drives the title screen. It creates a TitleHandler and steps it every frame, and shows a
 * progress bar once 2 seconds have passed. When the handler reports TITLE_FINISH and at least 2
 * seconds have passed, it removes the title page, initializes the main handler, starts background
 * music and removes the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitlePageMgr : MonoBehaviour, TitleHandlerListener {

	MainHandlerMgr mMainHandler;

	TitleHandler mTitleHandler	= null;
	float		 fTitleTime		= 0;
	int			 iState;
	bool		bProgressBar		= false;

	[SerializeField]
	Text VersionLabel;

	void Awake() {
		mMainHandler	= GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
	}

	void Start () {
		mTitleHandler 	= new TitleHandler (this);
		VersionLabel.text = Application.version;
		fTitleTime		= 0;

		VersionLabel.gameObject.SetActive (false);

		GameObject.Find ("CopyRight").SetActive (false);
	}
	
	void Update () {
		if (mTitleHandler != null) mTitleHandler.step();

		fTitleTime	+= Time.deltaTime;

		// bProgressBar makes sure the bar is created only once.
		if(fTitleTime > 2.0f && !bProgressBar) {
			bProgressBar = true;
			ProgressManager.makeProgressBar ();
		}
		// The title stays for at least 2 seconds. If the handler finishes earlier, the bar is
		// created and then removed in the same Update once 2 seconds pass. iState is reset to 0 so
		// this teardown runs only once.
		if(iState == TitleHandler.TITLE_FINISH && fTitleTime > 2.0f)
		{
			iState	= 0;

			if(mMainHandler != null)
			{
				mMainHandler.destroyTitlePage();
				mMainHandler.Init();
				GlobalData.getOptionData().playBGM();

				ProgressManager.destoryProgressBar ();
			}
		}
	}

	public void onTitleHandler(int state) {
		if(state == TitleHandler.TITLE_FINISH) {
			iState = TitleHandler.TITLE_FINISH;
		}
	}
}
