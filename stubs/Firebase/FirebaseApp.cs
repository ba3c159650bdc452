// Stands in for the Firebase Unity SDK core (Firebase.FirebaseApp). Nothing here needs installing or
// fixing, so the dependency check answers Available at once.
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus
	{
		Available
	}

	public class FirebaseApp
	{
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
		{
			return Task.FromResult(DependencyStatus.Available);
		}
	}
}
