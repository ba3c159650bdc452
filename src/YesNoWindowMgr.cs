/*
 * A popup with two buttons and a close button. set fills the message, the optional icon text and
 * both button labels, and stores a callback. Each button passes its BUTTON value to that callback,
 * then runs the popup-close callback, then destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class YesNoWindowMgr : MonoBehaviour {
	/// <summary>
	/// YES, NO and CLOSE are the distinct values. The other names are aliases equal to YES.
	/// </summary>
	public enum BUTTON {
		YES,
		NO,
		CLOSE,
		BUTTON_YES = YES,
		YES_BUTTON = YES,
		LEFT = YES		// the left button is YES
	}
	// Window ids the callers pass to set; a popup's id is never read back.
	public static class TYPE { public const int TYPE1 = 0; }
	public static class WINDOW_ID { public const int NORMAL = 0; }
	public enum EVENT_TYPE { BUY_ITEM, MOVE_DIAMOND_SHOP }
	public delegate void OnButtonClick( YesNoWindowMgr script , BUTTON button);
	public delegate void OnPopupWindowClose();
	[SerializeField]
	private Text MainText;
	[SerializeField]
	private Text IconText;
	[SerializeField]
	private Text YesText;
	[SerializeField]
	private Text NoText;
	[SerializeField]
	private Button CloseButton;

	private int iWindowID;

	private OnPopupWindowClose mPopupCallback;
	private OnButtonClick mCallback;

	/// <summary>
	/// Forwards to the full overload with fixed default labels for the yes and no buttons.
	/// </summary>
	public void set( int window_id , string main_text , string icon_text , OnButtonClick callback ) {

		set(window_id, main_text, icon_text, "确定", "取消", callback);
	}

	public void set( int window_id , string main_text , string icon_text ,string str_yes , string str_no , OnButtonClick callback ) {
		iWindowID = window_id;
		MainText.text = main_text;

		// A null icon_text hides the icon label.
		if ( icon_text != null ) {
			IconText.text = icon_text;
		}
		else {
			IconText.gameObject.SetActive(false);
		}
		mCallback = callback;
        TextHelper.SetText(YesText, new Vector2(0, 5), new Vector2(200, 80), str_yes, 60, "NanumGothic");
        TextHelper.SetText(NoText, new Vector2(0, 5), new Vector2(200, 80), str_no, 60, "NanumGothic");
	}

	public void SetClose(OnPopupWindowClose callback) {
		mPopupCallback = callback;
	}

	/// <summary>
	/// Sets the label text directly, without the TextHelper layout that set applies.
	/// </summary>
	public void setButtonText(string str_yes, string str_no) {
		YesText.text = str_yes;
		NoText.text = str_no;
	}

	public void onYesClick() {
		if ( mCallback != null )
		{
			// The button callback runs before the destroy, so it can still call getWindowID on
			// this script.
			mCallback(this , BUTTON.YES);
		}
		if ( mPopupCallback != null ) {
			mPopupCallback();
		}
		Destroy(this.gameObject);
	}

	public void onNoClick() {
		if ( mCallback != null )
		{
			mCallback(this , BUTTON.NO);
		}
		if ( mPopupCallback != null ) {
			mPopupCallback();
		}
		Destroy(this.gameObject);
	}

	public void OnCloseButtonClick() {
		if ( mCallback != null ) {
			mCallback(this , BUTTON.CLOSE);
		}

		if ( mPopupCallback != null ) {
			mPopupCallback();
		}
		Destroy(this.gameObject);
	}

	public int getWindowID() {
		return iWindowID;
	}

	/// <summary>
	/// Destroys the window without running either callback.
	/// </summary>
	public void destoryWindow() {
		Destroy(this.gameObject);
	}
}
