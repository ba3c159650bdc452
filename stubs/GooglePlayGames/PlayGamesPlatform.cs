// Stands in for the Google Play Games sign-in service (GooglePlayGames.PlayGamesPlatform) behind the
// game's SocialMgr. There is no Google account on this machine: signing in answers "not signed in",
// and what needs a signed-in player answers as the plugin does then (no player id "0", a score or
// achievement report answers false, the UIs are not shown).
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		private static readonly PlayGamesPlatform sInstance = new PlayGamesPlatform();

		public static PlayGamesPlatform Instance
		{
			get { return sInstance; }
		}

		public int SignInRequests;

		public void Authenticate(Action<bool> callback)
		{
			SignInRequests++;
			if (callback != null)
				callback(false);
		}

		public bool IsAuthenticated()
		{
			return false;
		}

		public string GetUserId()
		{
			return "0";
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void ShowLeaderboardUI()
		{
		}

		public void ShowAchievementsUI()
		{
		}
	}
}
