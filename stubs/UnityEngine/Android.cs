// Stands in for UnityEngine.AndroidJavaClass / AndroidJavaObject (Unity's bridge to Java). There is
// no Java VM here: a call gets the answer this machine gives as a device. Its clock is set
// automatically (time and zone), no other app is installed (no launch intent, no installer), its
// network country is the machine's region (none for the invariant one). Any other call answers the default of its type.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string mClassName;

		public AndroidJavaObject(string className, params object[] args)
		{
			mClassName = className;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return answer<T>(methodName);
		}

		public void Call(string methodName, params object[] args)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return answer<T>(methodName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return answer<T>(fieldName);
		}

		public void Dispose()
		{
		}

		private static T answer<T>(string name)
		{
			object value = null;
			switch (name)
			{
			// the activity and the services reached through it
			case "currentActivity":
				value = new AndroidJavaObject("android.app.Activity");
				break;
			case "getApplicationContext":
				value = new AndroidJavaObject("android.content.Context");
				break;
			case "getPackageManager":
				value = new AndroidJavaObject("android.content.pm.PackageManager");
				break;
			case "getSystemService":
				value = new AndroidJavaObject("android.telephony.TelephonyManager");
				break;
			// the clock is set automatically
			case "isAutoTimeEnabled":
			case "isAutoTimeZoneEnabled":
				value = true;
				break;
			// the network country: this machine's region, as the system language is its language
			case "getNetworkCountryIso":
				CultureInfo region = CultureInfo.CurrentCulture;
				value = region.IsNeutralCulture || region.Name == "" ? "" : new RegionInfo(region.Name).TwoLetterISORegionName.ToLowerInvariant();
				break;
			// no other app is installed: getLaunchIntentForPackage and getInstallerPackageName
			// answer null, like every call not listed here
			}
			if (value is T)
				return (T)value;
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
