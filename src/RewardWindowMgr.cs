/*
 * A single-reward popup that shows a title and a reward text. On confirm, a listener receives the
 * stored window id and is left to close the window. Without a listener, the window destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class RewardWindowMgr : MonoBehaviour {
	[SerializeField]
	private Text TitelLabel;

	[SerializeField]
	private Text RewardLabel;


	private int iWindowID;
	private RewardWindowListener mRewardWindowListener;

	public void set( int window_id , string str_msg , string str_reward , RewardWindowListener listener ) {
		iWindowID = window_id;
		TitelLabel.text = str_msg;
		RewardLabel.text = str_reward;
		mRewardWindowListener = listener;

		Text YesButton = MainHandlerMgr.GetTransformInChildren( gameObject , "YesButton" ).Find("Text").GetComponent<Text>();
		TextHelper.SetText(YesButton, new Vector2(0, 10), new Vector2(200, 80), "确定", 60, "NanumGothic");
	}

	/// <summary>
	/// On the listener path this method does not destroy the window.
	/// </summary>
	public void onConfirmClick() {
		if ( mRewardWindowListener != null ) {
			mRewardWindowListener.onRewardWindowClose( iWindowID );
		}
		else {
			Destroy(this.gameObject);
		}
	}
}
