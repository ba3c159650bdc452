// Stands in for Unity Ads 3.x (UnityEngine.Advertisements). No ad network is reached: once
// initialised every placement is ready, and Show() plays the ad through and reports Finished
// through the ShowOptions callback, as the SDK does.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static int ShowCount;

		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (!IsReady(placementId))
			{
				if (showOptions != null && showOptions.resultCallback != null)
					showOptions.resultCallback(ShowResult.Failed);
				return;
			}
			ShowCount++;
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
