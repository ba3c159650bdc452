using System;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour {
	public string android_app_id;
	public string android_banner_id;
	public string android_interstitial_id;
	public string android_reward_id;

	public string ios_app_id;
	public string ios_banner_id;
	public string ios_interstitial_id;
	public string ios_reward_id;

	private bool bBannerLoaded = false;
	private BannerView bannerView;

	private bool bInterstitialLoaded = false;
	private InterstitialAd interstitialAd;

	private bool bRewardLoaded = false;
	private RewardBasedVideoAd videoAd;

	private AdHandler.OnAdResult mCallback;
	private bool bCallback_Success_Close = false;
	private bool bCallback_Success = false;
	private bool bCallback_Fail = false;
	private bool bCallback_Open = false;
	private bool bCallback_Start = false;
	private bool bCallback_Close = false;

	// Initialize
	public void Init(){
		RequestBannerAd ();
		RequestInterstitialAd ();

		string appId = string.Empty;

#if UNITY_ANDROID
		appId = android_app_id;
#elif UNITY_IPHONE
		appId = ios_app_id;
#else
		appId = "unexpected_platform";
#endif

		if(null != appId){
			MobileAds.Initialize (appId);
		}

		// Reward Video
		videoAd = RewardBasedVideoAd.Instance;

		// Called when an ad request has successfully loaded.
		videoAd.OnAdLoaded += HandleRewardBasedVideoLoaded;
		// Called when an ad request failed to load.
		videoAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		// Called when an ad is shown.
		videoAd.OnAdOpening += HandleRewardBasedVideoOpened;
		// Called when the ad starts to play.
		videoAd.OnAdStarted += HandleRewardBasedVideoStarted;
		// Called when the user should be rewarded for watching a video.
		videoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
		// Called when the ad is closed.
		videoAd.OnAdClosed += HandleRewardBasedVideoClosed;
		// Called when the ad click caused the user to leave the application.
		videoAd.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		RequestRewardBasedVideo ();
	}

	#region BannerAds

	public void RequestBannerAd() {
		
		string bannerId = string.Empty;

		#if UNITY_ANDROID
		bannerId = android_banner_id;
		#elif UNITY_IPHONE
		bannerId = ios_banner_id;
		#else
		bannerId = "unexpected_platform";
		#endif

		if(null != bannerId){
			bBannerLoaded = false;
			bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Top);
			AdRequest request = new AdRequest.Builder().Build();
			bannerView.LoadAd(request);
			bannerView.OnAdLoaded += HandlerBannerLoaded;
			bannerView.OnAdFailedToLoad += HandlerBannerFailedToLoad;

			HideBannerAd();
		}

	}

	public void HandlerBannerLoaded(object sender, EventArgs args) {
		bBannerLoaded = true;
	}

	public void HandlerBannerFailedToLoad(object sender, EventArgs args) {
		bBannerLoaded = false;
	}

	public bool IsReadyBannerAd() {
		return bBannerLoaded;
	}

	public void ShowBannerAd(){
		if(null != bannerView){
			bannerView.Show ();
		}
	}

	public void HideBannerAd(){
		if (null != bannerView) {
			bannerView.Hide ();
		}
	}
	#endregion

	#region InterstitialAds

	private void RequestInterstitialAd() {
		
		string interstitialId = string.Empty;

		#if UNITY_ANDROID
		interstitialId = android_interstitial_id;
		#elif UNITY_IPHONE
		interstitialId = ios_interstitial_id;
		#else
		interstitialId = "unexpected_platform";
		#endif

		if(null != interstitialId){
			bInterstitialLoaded = false;
			interstitialAd = new InterstitialAd(interstitialId);
			AdRequest request = new AdRequest.Builder().Build();
			interstitialAd.LoadAd(request);
			interstitialAd.OnAdLoaded += HandleOnInterstitialAdLoaded;
			interstitialAd.OnAdFailedToLoad += HandleOnInterstitialAdFailedToLoad;
			interstitialAd.OnAdClosed += HandleOnInterstitialAdClosed;
		}
	}

	public void HandleOnInterstitialAdLoaded(object sender, System.EventArgs args)
	{
		bInterstitialLoaded = true;
	}

	public void HandleOnInterstitialAdFailedToLoad(object sender, System.EventArgs args)
	{
		bInterstitialLoaded = false;
	}

	public void HandleOnInterstitialAdClosed(object sender, System.EventArgs args)
	{
		Log.Print ("Admob HandleOnInterstitialAdClosed event received.");

		bCallback_Close = true;
		interstitialAd.Destroy();
		RequestInterstitialAd ();
	}

	public bool isInterstitialAdLoaded()
	{
		return interstitialAd.IsLoaded ();
	}

	public void ShowInterstitialAd(AdHandler.OnAdResult callback)
	{
		Log.Print ("Admob ShowInterstitialAd() : " + interstitialAd.IsLoaded ());

		mCallback = callback;

		if(false == interstitialAd.IsLoaded ())
		{
			RequestInterstitialAd ();
			return;
		}

		interstitialAd.Show ();
	}
	#endregion

	#region RewardBasedAds
	private void RequestRewardBasedVideo()
	{
		Log.Print ("Admob RequestRewardBasedVideo()");

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder()
			.Build();

		string videoId = string.Empty;

		#if UNITY_ANDROID
		videoId = android_reward_id;
		#elif UNITY_IPHONE
		videoId = ios_reward_id;
		#else
		videoId = "unexpected_platform";
		#endif

		// Load the rewarded video ad with the request.
		bRewardLoaded = false;
		videoAd.LoadAd(request, videoId);
	}

	public bool IsReadyRewardedAd()
	{
		return (null != videoAd && videoAd.IsLoaded());
	}

	public void showVideoAd(AdHandler.OnAdResult callback)
	{
		Log.Print ("Admob showVideoAd() : " + videoAd.IsLoaded ());

		mCallback = callback;

		if (videoAd.IsLoaded ()) {
			videoAd.Show();
		}
	}

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
	{
		Log.Print ("Admob HandleRewardBasedVideoLoaded event received");

		bRewardLoaded = true;
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Log.Print 
		("Admob HandleRewardBasedVideoFailedToLoad event received with message: "+ args.Message);

		bRewardLoaded = false;
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
		Log.Print ("Admob HandleRewardBasedVideoOpened event received");

		bCallback_Open = true;
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
	{
		Log.Print ("Admob HandleRewardBasedVideoStarted event received");

		bCallback_Start = true;
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
		Log.Print ("Admob HandleRewardBasedVideoClosed event received");

		bCallback_Close = true;

		RequestRewardBasedVideo();
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		Log.Print 
		("Admob HandleRewardBasedVideoRewarded event received for ");

		bCallback_Success = true;
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
		Log.Print ("Admob HandleRewardBasedVideoLeftApplication event received");
	}
	#endregion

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
