using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour {
	public bool testMode;

	public string android_app_id;
	public string android_interstitial_id;
	public string android_reward_id;

	public string ios_app_id;
	public string ios_interstitial_id;
	public string ios_reward_id;

	private AdHandler.OnAdResult mCallback;
	private bool bCallback_Success_Close = false;
	private bool bCallback_Success = false;
	private bool bCallback_Fail = false;
	private bool bCallback_Open = false;
	private bool bCallback_Start = false;
	private bool bCallback_Close = false;

	// Initialize
	public void Init(){
		string gameId = string.Empty;

		#if UNITY_ANDROID
		gameId = android_app_id;
		#elif UNITY_IPHONE
		gameId = ios_app_id;
		#else
		gameId = "unexpected_platform";
		#endif

		if(Advertisement.isSupported) {
			if (!Advertisement.isInitialized) {
				Advertisement.Initialize(gameId, testMode);
			}
		}
	}

	public bool IsReadyInterstitailAd() {

		string interstitialId = string.Empty;

		#if UNITY_ANDROID
		interstitialId = android_interstitial_id;
		#elif UNITY_IPHONE
		interstitialId = ios_interstitial_id;
		#else
		interstitialId = "unexpected_platform";
		#endif

		if(null != interstitialId) {
			return Advertisement.IsReady(interstitialId);
		}

		return false;
	}

	public void ShowInterstitialAd(AdHandler.OnAdResult callback){

		string interstitialId = string.Empty;

		#if UNITY_ANDROID
		interstitialId = android_interstitial_id;
		#elif UNITY_IPHONE
		interstitialId = ios_interstitial_id;
		#else
		interstitialId = "unexpected_platform";
		#endif

		if (true == IsReadyInterstitailAd()) {
			mCallback = callback;	
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleInterstitialAdShowResult;

			Advertisement.Show (interstitialId, options);
		}
	}

	private void HandleInterstitialAdShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Log.Print ("The ad was successfully shown.");
			bCallback_Close = true;
			break;
		case ShowResult.Skipped:
			Log.Print ("The ad was skipped before reaching the end.");
			bCallback_Close = true;
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			bCallback_Close = true;
			break;
		}
	}

	public bool IsReadyRewardedAd() {
		string gameId = string.Empty;

		#if UNITY_ANDROID
		gameId = android_reward_id;
		#elif UNITY_IPHONE
		gameId = ios_reward_id;
		#else
		gameId = "unexpected_platform";
		#endif

		return Advertisement.IsReady(gameId);
	}

	public void ShowRewardedAd(AdHandler.OnAdResult callback){

		string gameId = string.Empty;

		#if UNITY_ANDROID
		gameId = android_reward_id;
		#elif UNITY_IPHONE
		gameId = ios_reward_id;
		#else
		gameId = "unexpected_platform";
		#endif

		if (Advertisement.IsReady(gameId)) {
			mCallback = callback;	
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleRewardedAdShowResult;

			Advertisement.Show (gameId, options);
		}
	}

	private void HandleRewardedAdShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Log.Print ("The ad was successfully shown.");
			bCallback_Success_Close = true;
			break;
		case ShowResult.Skipped:
			Log.Print ("The ad was skipped before reaching the end.");
			bCallback_Close = true;
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			bCallback_Fail = true;
			break;
		}
	}

	// Update is called once per frame
	void Update() {
		if (bCallback_Success_Close) {
			bCallback_Success_Close = false;
			if (null != mCallback)
				mCallback (AdHandler.RESULT.SUCCESS_CLOSE);
		}

		if (bCallback_Success) {
			bCallback_Success = false;
			if (null != mCallback)
				mCallback (AdHandler.RESULT.SUCCESS);
		}

		if (bCallback_Fail) {
			bCallback_Fail = false;
			if (null != mCallback)
				mCallback (AdHandler.RESULT.FAIL);
		}

		if (bCallback_Open) {
			bCallback_Open = false;
			if (null != mCallback)
				mCallback (AdHandler.RESULT.OPEN);
		}

		if (bCallback_Start) {
			bCallback_Start = false;
			if (null != mCallback)
				mCallback (AdHandler.RESULT.START);
		}

		if (bCallback_Close) {
			bCallback_Close = false;
			if (null != mCallback)
				mCallback (AdHandler.RESULT.CLOSE);
		}
	}
}
