// Stands in for the store key classes Unity IAP generates (GooglePlayTangle, AppleTangle). This
// build holds no store key, so their data is empty.
namespace UnityEngine.Purchasing.Security
{
	public class GooglePlayTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}

	public class AppleTangle
	{
		public static byte[] Data()
		{
			return new byte[0];
		}
	}
}
