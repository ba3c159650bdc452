using System;
using GooglePlayGames;

/// <summary>
/// Google Play sign-in, leaderboards and achievements. Cloud saves go through
/// PlatformToolsManager's snapshot calls.
/// </summary>
public class SocialMgr
{
	public static bool IsSignIn()
	{
		return PlayGamesPlatform.Instance.IsAuthenticated();
	}

	public static void SignIn(Action<bool> callback)
	{
		// callback gets true when sign-in succeeds.
		PlayGamesPlatform.Instance.Authenticate(callback);
	}

	public static string getPlayerID()
	{
		return PlayGamesPlatform.Instance.GetUserId();
	}

	// cloud save
	public static void SaveSnapshot(string fileName, byte[] data, PlatformToolsManager.SaveSnapshotCallback callback)
	{
		PlatformToolsManager.Instance.SaveSnapshot(fileName, data, callback);
	}

	// cloud load
	public static void LoadSnapshot(string fileName, PlatformToolsManager.LoadSnapshotCallback callback)
	{
		PlatformToolsManager.Instance.LoadSnapshot(callback);
	}

	public static void SendLeaderboardScore(string leaderboard_id, long score, Action<bool> callback)
	{
		// The plugin takes the score first and the board id second, the reverse of this method's
		// order.
		PlayGamesPlatform.Instance.ReportScore(score, leaderboard_id, callback);
	}

	public static void ShowLeaderboardUI()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI();
	}

	public static void ShowAchievementUI()
	{
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}

	// 100% progress unlocks the achievement
	public static void UnlockAchievement(string achievement_id)
	{
		// Progress is a percentage from 0 to 100, not a fraction from 0 to 1.
		PlayGamesPlatform.Instance.ReportProgress(achievement_id, 100.0, null);
	}

	// 0% progress reveals a hidden achievement
	public static void RevealAchievement(string achievement_id)
	{
		PlayGamesPlatform.Instance.ReportProgress(achievement_id, 0.0, null);
	}
}
