/*
 * A notice popup that closes itself on a timer. set shows the text and registers timer 1 with this
 * object as its listener. When that timer fires, the popup callback runs. Then either the listener
 * receives the window id or the window destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class TimerWindowMgr : TimerMonoBehaviour  , TimerListener {
	public delegate void OnPopupWindowClose();
	[SerializeField]
	private Text mText;

	private OnPopupWindowClose mPopupCallback;

	private TimerWindowListener mTimerWindowListener;

	private int iWindowID;

	public static class WINDOW_ID { public const int BASIC = 0; }

	// A notice shows for 2000 ms unless told otherwise.
	public void set ( int window_id , string str , double timer_time = 2000 , TimerWindowListener listener = null ) {
		iWindowID = window_id;
		setText(str);
		mTimerWindowListener = listener;
		// Timer id 1 is the only id that onTimer reacts to.
		addTimer( 1 , timer_time , this );
	}

	public void SetClose(OnPopupWindowClose callback) {
		mPopupCallback = callback;
	}
	public void setText( string str ) {
		mText.text = str;
	}

	public void onTimer( int timer_id ) {
		if ( timer_id == 1 ) {
			if ( mPopupCallback != null ) {
				mPopupCallback();
			}

			if ( mTimerWindowListener != null ) {
				mTimerWindowListener.onTimerWindowClose(iWindowID);
			}
			else {
				Destroy(this.gameObject);
			}
		}
	}
}
