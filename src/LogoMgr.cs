using UnityEngine;

/// <summary>
/// The logo shown once at start-up (popup 15). Like the title page it stays for 2 seconds; then
/// it calls the close callback and closes itself, as TermsManager does.
/// </summary>
public class LogoMgr : MonoBehaviour {

	public delegate void OnWindowClose();

	private const float LOGO_TIME = 2.0f;

	private OnWindowClose mCallback;
	private float fLogoTime = 0;

	public void SetClose(OnWindowClose callback)
	{
		mCallback = callback;
	}

	void Update()
	{
		fLogoTime += Time.deltaTime;

		if (fLogoTime > LOGO_TIME)
		{
			if (mCallback != null)
				mCallback();

			// The window closes itself after the callback, like TermsManager.
			Destroy(this.gameObject);
		}

	}
}
