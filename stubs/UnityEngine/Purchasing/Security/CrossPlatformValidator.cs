// Stands in for Unity IAP receipt validation (UnityEngine.Purchasing.Security). The store keys in
// GooglePlayTangle/AppleTangle are empty here, so no receipt can be verified: Validate always
// refuses with IAPSecurityException, as the real validator does for a receipt it cannot verify.
using System;

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message)
		{
		}
	}

	public interface IPurchaseReceipt
	{
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	public class CrossPlatformValidator
	{
		private readonly byte[] mGooglePublicKey;
		private readonly byte[] mAppleRootCert;
		private readonly string mAppBundleId;

		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
			mGooglePublicKey = googlePublicKey;
			mAppleRootCert = appleRootCert;
			mAppBundleId = appBundleId;
		}

		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			throw new IAPSecurityException("Receipt could not be verified: no store key to check its signature with");
		}
	}
}
