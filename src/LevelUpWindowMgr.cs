/*
 * Shows the level-up popup when it starts. It reads the current level from the stored level points
 * and fills the coin and score bonus labels for that level. It sends the level-up bonus save once.
 * If the reply reports a new unlock, it queues a timed notice, then rechecks weapon unlocks and
 * refreshes the top menu. Closing runs the stored callback and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpWindowMgr : MonoBehaviour {
	public delegate void OnWindowClose();

	[SerializeField]
	private Text LevelLabel;
	[SerializeField]
	private Text CoinBonusLabel;
	[SerializeField]
	private Text ScoreBonusLabel;

	private OnWindowClose mCallback;
	private bool check;
	// Use this for initialization
	void Start () {
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_LEVELUP);
		LevelUpHandler handler = new LevelUpHandler();
		// The level comes from the accumulated level points, so the rewards shown match the level
		// already reached.
		int iLevel = LevelPoint.getLevel(GlobalData.getLevelPoint());
		int iRewardCoin = handler.getRewardCoinCount(iLevel);
		int iRewardPercent = handler.getRewardBounsPercent(iLevel);

        TextHelper.SetText(LevelLabel, new Vector2(0, 80), new Vector2(200, 115), "等级."+iLevel, 60, "NanumGothic");
        Text LevelUpLabel = GameObject.Find("LevelUpLabel").GetComponent<Text>();
        TextHelper.SetText(LevelUpLabel, new Vector2(0, 280), new Vector2(200, 120), "升级了！", 100, "NanumGothic");
        Text ButtonText = GameObject.Find("ConfirmButton").transform.Find("Text").GetComponent<Text>();
        TextHelper.SetText(ButtonText, new Vector2(0, 10), new Vector2(200, 80), "确定", 60, "NanumGothic");
        CoinBonusLabel.text = StaticTools.getNumberCommaString(iRewardCoin);
		// The bonus percent is shown as a whole number with a percent sign, so 15 becomes "15%".
		ScoreBonusLabel.text = ""+iRewardPercent+"%";

        // check guards the bonus send, so it runs at most once per instance.
        if ( !check ) {
            check = true;

            // The same queue is the packet's buffer and its reply. After send it is read as an int
            // count and then as a bool unlock flag, in that order.
            DataQueue sendQueue = new DataQueue(255);
            SaveLevelupBonusPacket packet = new SaveLevelupBonusPacket();
            packet.send(iLevel, sendQueue);
            if ( sendQueue != null ) {
                int iCount = sendQueue.GetInt();
                // Only a count of exactly 1 counts as a successful save. Any other value skips the
                // unlock notice and the menu refresh.
                if ( iCount == 1 ) {
                    bool bNewUnlock = sendQueue.GetBoolean();
                    if ( bNewUnlock ) {
                        string str = MenuString.loadText(MenuString.FILE_KEY.MENUSTRING_POPUPWINDOW_KEY, 44);
                        PopupWindowData data = new PopupWindowData(PopupWindowHandler.WINDOW_TYPE.TIMER_ADVERTISEMENT);
                        PopupWindowHandler.getInstance().addWindow(data, (GameObject window) => {
                            TimerWindowMgr script = window.GetComponent<TimerWindowMgr>();
                            // The notice uses window id 0 and 2000 ms, with no listener, so it
                            // destroys itself when its timer fires.
                            script.set(0, str, 2000, null);
                        });
                    }
                    MainMenuPopupWindowScheduler.checkUnlockWeapon();
                    MainHandlerMgr.getInstance().updateTopMenu();
                }
            }
        }
    }
	public void SetClose( OnWindowClose callback ) {
		mCallback = callback;
	}

	public void onConfirmButtonClick() {
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
		if ( mCallback != null ) {
			mCallback();
		}

		Destroy(this.gameObject);
	}
}
