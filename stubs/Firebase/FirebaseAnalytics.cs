// Stands in for Firebase Analytics (Firebase.Analytics.FirebaseAnalytics): an event is written to the
// log and kept in LoggedEvents instead of being sent.
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLogin = "login";

		public static readonly List<string> LoggedEvents = new List<string>();

		public static void LogEvent(string name)
		{
			lock (LoggedEvents)
				LoggedEvents.Add(name);
			UnityEngine.Debug.Log("FirebaseAnalytics.LogEvent: " + name);
		}
	}
}
