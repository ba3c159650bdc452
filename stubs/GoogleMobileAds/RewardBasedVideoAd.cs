// Stands in for GoogleMobileAds.Api.RewardBasedVideoAd (one shared instance, as in the SDK): a
// video is loaded at once; Show() plays it through and raises opening, started, rewarded and
// closed, in that order. A video is shown once and must then be loaded again.
using System;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		private static readonly RewardBasedVideoAd sInstance = new RewardBasedVideoAd();

		public static RewardBasedVideoAd Instance
		{
			get { return sInstance; }
		}

		public int ShowCount;
		private bool bLoaded;

		public void LoadAd(AdRequest request, string adUnitId)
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
			if (OnAdOpening != null)
				OnAdOpening(this, EventArgs.Empty);
			if (OnAdStarted != null)
				OnAdStarted(this, EventArgs.Empty);
			if (OnAdRewarded != null)
				OnAdRewarded(this, new Reward());
			if (OnAdClosed != null)
				OnAdClosed(this, EventArgs.Empty);
		}
	}
}
