using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

/// <summary>
/// 약관 창
/// </summary>
public class TermsManager: MonoBehaviour {

	/// <summary>
	/// 창이 닫힐때 콜백 함수 형식 정의
	/// </summary>
	public delegate void OnWindowClose();


	/// <summary>
	/// 개인정보활용 체크 대상
	/// </summary>
	[SerializeField]
	private Toggle PersonalInfomation;

	/// <summary>
	/// 서비스 이용약관 체크 대상
	/// </summary>
	[SerializeField]
	private Toggle TermsOfService;

	/// <summary>
	/// 창이 닫힐때 콜백 함수
	/// </summary>
	private OnWindowClose mCallback;

	/// <summary>
	/// 개인정보활용 체크했는가를 나타내는 변수
	/// </summary>
	private bool isPersonalInfomation;
	/// <summary>
	/// 서비스 이용약관 체크했는가를 나타내는 변수
	/// </summary>
	private bool isTermsOfService;

	/// <summary>
	/// Both toggles start unchecked, so consent is given anew each time the window opens.
	/// </summary>
	void Start ()
	{
		PersonalInfomation.isOn = false;
		TermsOfService.isOn = false;
	}

	/// <summary>
	/// 창이 닫히면 호출될 함수 설정
	/// </summary>
	/// <param name="callback">콜백함수</param>
	public void SetClose(OnWindowClose callback)
	{
		mCallback = callback;
	}

	/// <summary>
	/// 개인정보활용 체크시 호출될 함수
	/// </summary>
	/// <param name="change">개인정보활용 체크 발생 대상</param>
	public void OnPersonalInfomationToggleChanged(Toggle change)
	{
		// Either toggle may complete consent, whichever is checked last.
		isPersonalInfomation = change.isOn;
		closeProcess ();
	}

	/// <summary>
	/// 서비스 이용약관 체크시 호출될 함수
	/// </summary>
	/// <param name="change">서비스 이용약관 체크 발생 대상</param>
	public void OnTermsOfServiceToggleChanged(Toggle change)
	{
		isTermsOfService = change.isOn;
		closeProcess ();
	}

	private void closeProcess(){
		// Runs only when both flags are true; unchecking one keeps the window open.
		if (isPersonalInfomation && isTermsOfService) {
			
			PopupWindowData popupWindow = new PopupWindowData(10);
			PopupWindowHandler.getInstance().addWindow(popupWindow, delegate(GameObject window){
				string push = OptionWindowMgr.getPushString(true);
				window.GetComponent<TimerWindowMgr>().set(0, push, 1000d, null);
			});
			// The agreement is saved before the callback, so it persists even if the callback
			// throws.
			VelrovoSave.saveFile (VelrovoSave.INDEX.AGREE_TERMS, true);

			//각각이 체크되었기에 약관 동의 함
			if (mCallback != null) //콜백 함수가 있으면
				mCallback();

			// The window closes itself after the callback, so the callback must not expect this
			// object to outlive it.
			Destroy (this.gameObject);
		}
	}

	public void OnBackButtonClick(){

		GameObject obj = Resources.Load ("Prefabs/Window/YesNoWindow") as GameObject;
		GameObject mWindow= GameObject.Instantiate (obj, this.transform);
		mWindow.SetActive (true);
		string text = MenuString.loadText (6, 36);
		// Declining the terms offers to quit the app; NO only closes the prompt.
		mWindow.GetComponent<YesNoWindowMgr> ().set (0, text, null, delegate(YesNoWindowMgr script, YesNoWindowMgr.BUTTON button) {
			if (button == YesNoWindowMgr.BUTTON.YES)
				Application.Quit ();
			else if (button == YesNoWindowMgr.BUTTON.NO)
				Destroy(mWindow);
		});


	}
}
