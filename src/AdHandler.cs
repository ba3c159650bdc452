using UnityEngine;
using UnityEngine.UI;

public class AdHandler : MonoBehaviour
{
    public delegate void OnAdResult(RESULT result);

    /// <summary>
    /// Result codes passed to OnAdResult. The ad managers raise them from their Update, so
    /// callbacks run on the main thread in the frame after the network event.
    /// </summary>
    public enum RESULT
    {
        SUCCESS_CLOSE = 0,

        SUCCESS = 1,

        FAIL = 2,

        OPEN = 3,

        START = 4,

        CLOSE = 5
    }

    private static AdHandler sAD;

    private AdMobManager mAdmob;
    private UnityAdsManager mUnity;

    private int iRewardPlayCount;

    void Awake()
    {
    }

    public static AdHandler GetInstance()
    {
        return null;
    }

    public void showBanner()
    {
    }

    public void hideBanner()
    {
    }

    public bool IsReadyInterstitialAd()
    {
        return false;
    }

    public void ShowInterstitialAd(OnAdResult callback)
    {
    }

    public bool IsReadyRewaredAd()
    {
        return false;
    }

    public void showRewardVideo(OnAdResult callback)
    {
    }
}
