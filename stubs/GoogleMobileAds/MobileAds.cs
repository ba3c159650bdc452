// Stands in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api, the pre-v5 API with
// RewardBasedVideoAd). No ad network is reached: every ad is loaded at once, and Show() reports
// through the SDK's own events, in the order the SDK raises them.
using System;

namespace GoogleMobileAds.Api
{
	public class MobileAds
	{
		public static void Initialize(string appId)
		{
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public enum AdPosition
	{
		Top
	}

	public class Reward : EventArgs
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}
}
