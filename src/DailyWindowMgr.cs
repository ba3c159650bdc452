/*
 * Attendance reward window. Awake loads the reward sprites, sets the title text and registers
 * timer ID_TIMER; OnDestroy unloads the same sprites. When the timer fires, the window sends
 * today's reward through SaveLoginRewardPacket and reads the reply from a queue. A leading 1
 * followed by one of two weapon ids opens a weapon popup. bRecv keeps the window from closing
 * until that reply has been handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyWindowMgr : TimerMonoBehaviour, TimerListener {

    private const int ID_TIMER = 1;
    
	[SerializeField]
	private Text TitleLabel;
    private OnWindowClose mCallback;

    private MainHandlerMgr mMainHandler;
    
    private bool bRecv = false;
    //------------------------------------------------------------------------

    private void Awake(){
		loadDailyEventSprite ();
		mMainHandler = GameObject.Find ("MainHandler").GetComponent <MainHandlerMgr> ();
		string title_str = MenuString.loadText (19, 3);
		// The title's "*00" placeholder becomes 7, matching the seven cells built by
		// DailyScrollViewMgr.
		TitleLabel.text = title_str.Replace ("*00", "7");

		TextHelper.SetText ( transform.Find ("Window/TitleImage").GetComponent<Text>(), new Vector2 (0f, 260f),new Vector2( 600f,120f), "日常奖励", 80, "NanumGothic");
		TextHelper.SetText (transform.Find ("Window/OKButton/Text").GetComponent<Text> (), new Vector2 (0f, 0f), new Vector2 (200f, 80f), "确定", 60, "NanumGothic");



        // onTimer on this object is the callback; until it runs, bRecv stays false and back or OK
        // clicks don't close the window.
        addTimer (ID_TIMER, 1000.0d, this);

	}

	void OnDestroy()
	{
		removeDailyEventSprite ();
	}

    public void SetClose(OnWindowClose callback)
    {
        mCallback = callback;
    }
    //------------------------------------------------------------------------

    private void closeWindow()
    {
        if (bRecv)
            Destroy(gameObject); 
    }

    public void onBackButtonClick()
    {
        closeWindow();
    }

    public void onOKButtonClick()
    {
        if (mCallback != null)
        {
            mCallback();
        }
       
        // OK runs the callback even before the reply arrives, but the window stays open until
        // bRecv is true.
        closeWindow();
    }

	public void loadDailyEventSprite(){

		// 일일보상 보상이미지
		SpriteMgr.LoadAssetSprites ();
		// Present-card types 17 and 18 and the two weapons are the reward types DailyCellMgr can
		// show; removeDailyEventSprite frees the same set.
		SpriteSheetManager.Load (SpriteMgr.getPresentCardPath (17));
		SpriteSheetManager.Load (SpriteMgr.getPresentCardPath (18));

		SpriteSheetManager.Load (SpriteMgr.getWeaponSpritePath (PrefabManager.WEAPON.KSG_15));
		SpriteSheetManager.Load (SpriteMgr.getWeaponSpritePath (PrefabManager.WEAPON.FAMAS_F1));
		
	}

	public void removeDailyEventSprite(){
		// 일일보상 보상 이미지 제거.
		SpriteMgr.RemoveAssetSprietes ();
		SpriteMgr.RemovePresentCardSprietes ();
		
		SpriteSheetManager.RemoveSpriteByPath (SpriteMgr.getWeaponSpritePath (PrefabManager.WEAPON.KSG_15));
		SpriteSheetManager.RemoveSpriteByPath (SpriteMgr.getWeaponSpritePath (PrefabManager.WEAPON.FAMAS_F1));
	}
		
	public void onTimer (int timer_id)
	{
		if (timer_id == ID_TIMER) {
            // Same zero-based day index that DailyScrollViewMgr uses, so the reward sent matches
            // the highlighted cell.
            int attendance_day = GlobalData.getAttendanceDays () - 1; // 그날짜를 계산하기 위해서 필요
            int attendance_finish_count = GlobalData.getAttendanceFinishCount();
			DataQueue recv_queue = new DataQueue (255);
			SaveLoginRewardPacket packet = new SaveLoginRewardPacket ();

			packet.send (AttendanceDefine.getRewardType (attendance_day, attendance_finish_count),
			             AttendanceDefine.getRewardCount (attendance_day, attendance_finish_count),
			             recv_queue);

            // The reply is read as an int 1 for success, then an item id; only FAMAS_F1 and KSG_15
            // open a popup.
            if (recv_queue.GetInt () == 1) {
                int item_id = recv_queue.GetInt ();

                if (item_id == (int)PrefabManager.WEAPON.FAMAS_F1)
                {
                    PopupWindowData popup_data_famas = new PopupWindowData(3);
                    popup_data_famas.iWeaponID = PrefabManager.WEAPON.FAMAS_F1;
                    PopupWindowHandler.getInstance().addWindow (popup_data_famas);
                    closeWindow();
                }
                else if (item_id == (int)PrefabManager.WEAPON.KSG_15)
                {
                    PopupWindowData popup_data_KSG15 = new PopupWindowData(3);
                    popup_data_KSG15.iWeaponID = PrefabManager.WEAPON.KSG_15;
                    PopupWindowHandler.getInstance().addWindow (popup_data_KSG15);
                    closeWindow();
                }

            }
            Log.Print ("onTimer()");
            MainHandlerMgr.getInstance().updateTopMenu ();
            // Set after the reply is handled whether or not it succeeded, so later clicks can
            // close the window.
            bRecv = true;
        }
    }
    //------------------------------------------------------------------------

    public delegate void OnWindowClose();
}
