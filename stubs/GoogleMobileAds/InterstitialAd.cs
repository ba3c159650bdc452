// Stands in for GoogleMobileAds.Api.InterstitialAd: loaded at once; Show() plays the ad through and
// reports it closed through the SDK's event. An ad is shown once and must then be loaded again.
using System;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		public static int ShowCount;

		private bool bLoaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			bLoaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded()
		{
			return bLoaded;
		}

		public void Show()
		{
			if (!bLoaded)
				return;
			bLoaded = false;
			ShowCount++;
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			bLoaded = false;
		}
	}
}
