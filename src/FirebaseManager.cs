/*
 * Starts Firebase once. The static flag makes later Init calls return at once. The dependency
 * check then runs asynchronously and logs a login event on success or an error otherwise.
 */
using UnityEngine;
using Firebase;
using Firebase.Analytics;

public class FirebaseManager
{
	static bool sInit;
	public static void Init()
	{
		if (sInit) return;
		// The flag is set before the check finishes, so a failed check is not retried.
		sInit = true;
		FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
			var dependencyStatus = task.Result;
			if (dependencyStatus == DependencyStatus.Available) {
				Debug.Log("Firebase ready");
				FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
			} else {
				Debug.LogError(
					"Could not resolve all Firebase dependencies: " + dependencyStatus);
			};
		});
	}
}
