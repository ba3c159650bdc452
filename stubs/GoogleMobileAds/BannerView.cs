// Stands in for GoogleMobileAds.Api.BannerView: loads at once; Show/Hide keep whether the banner
// is on screen, and ShowCount counts the Show calls.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public bool IsShown;
		public static int ShowCount;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void LoadAd(AdRequest request)
		{
			// a banner shows as soon as it is loaded, as in the SDK
			IsShown = true;
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}

		public void Show()
		{
			ShowCount++;
			IsShown = true;
		}

		public void Hide()
		{
			IsShown = false;
		}
	}
}
