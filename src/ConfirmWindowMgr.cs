/*
 * A popup with one confirm button. set fills in the message and the optional icon text and stores
 * a callback. The confirm click runs that callback and then destroys the window's game object.
 */
using UnityEngine;
using UnityEngine.UI;


public class ConfirmWindowMgr : MonoBehaviour {
	public delegate void OnWindowClose();

	[SerializeField]
	private Text MainText;
	[SerializeField]
	private Text IconText;

	private OnWindowClose mCallback;

	public void set( string main_text , string icon_text , OnWindowClose callback ) {
		MainText.text = main_text;

		// A null icon_text hides the icon label, so the prefab's text never shows.
		if ( icon_text != null ) {
			IconText.text = icon_text;
		}
		else {
			IconText.gameObject.SetActive(false);
		}

		mCallback = callback;

		Text YesButton = MainHandlerMgr.GetTransformInChildren( gameObject , "YesButton" ).Find("Text").GetComponent<Text>();
		TextHelper.SetText(YesButton, new Vector2(0, 10), new Vector2(200, 80), "确定", 60, "NanumGothic");
	}

	/// <summary>
	/// This replaces any callback given to set, so the last call wins.
	/// </summary>
	public void SetClose(OnWindowClose callback) {
		mCallback = callback;
	}

	public void onConfirmClick() {
		if ( mCallback != null ) {
			mCallback();
		}

		Destroy(this.gameObject);
	}
}
