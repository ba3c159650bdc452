/*
 * Creates one AdMobManager and one UnityAdsManager on its own GameObject and exposes itself
 * through a static instance. Banner calls go only to AdMob. Interstitial and rewarded requests go
 * to AdMob when it has an ad loaded, and to Unity Ads otherwise. The callback passed in is handed
 * to whichever manager shows the ad, and that manager later reports RESULT values through it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdHandler : MonoBehaviour
{
    public delegate void OnAdResult(RESULT result);

    public enum RESULT
    {
        SUCCESS_CLOSE = 0,

        SUCCESS = 1,

        FAIL = 2,

        OPEN = 3,

        START = 4,

        CLOSE = 5,

        // Unity Ads' ShowResult.Finished, which UnityAdsManager reports as SUCCESS_CLOSE.
        FINISHED = SUCCESS_CLOSE
    }

    private static AdHandler sAD;

    private AdMobManager mAdmob;
    private UnityAdsManager mUnity;

    private int iRewardPlayCount;

    void Awake()
    {
        // GetInstance returns null until this Awake has run, and any later AdHandler's Awake
        // replaces this reference.
        sAD = this;

        mAdmob = gameObject.AddComponent<AdMobManager>();
        mAdmob.Init();

        mUnity = gameObject.AddComponent<UnityAdsManager>();
        mUnity.Init();
    }

    public static AdHandler GetInstance()
    {
        return sAD;
    }

    public void showBanner()
    {
        mAdmob.ShowBannerAd();
    }

    public void hideBanner()
    {
        mAdmob.HideBannerAd();
    }

    public bool IsReadyInterstitialAd()
    {
        // True when either network can show an ad, so the choice in ShowInterstitialAd can still
        // fall through to Unity Ads.
        return mAdmob.isInterstitialAdLoaded() || mUnity.IsReadyInterstitailAd();
    }

    // AdMob first; Unity Ads when AdMob has no ad loaded.
    public void ShowInterstitialAd(OnAdResult callback)
    {
        if (mAdmob.isInterstitialAdLoaded())
        {
            mAdmob.ShowInterstitialAd(callback);
        }
        else
        {
            mUnity.ShowInterstitialAd(callback);
        }
    }

    public bool IsReadyRewaredAd()
    {
        return mAdmob.IsReadyRewardedAd() || mUnity.IsReadyRewardedAd();
    }

    public void showRewardVideo(OnAdResult callback)
    {
        if (mAdmob.IsReadyRewardedAd())
        {
            mAdmob.showVideoAd(callback);
        }
        else
        {
            mUnity.ShowRewardedAd(callback);
        }
    }
}
