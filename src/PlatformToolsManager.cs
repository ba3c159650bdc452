/*
 * Android helpers reached through a lazily created singleton that survives scene loads. They check
 * whether an app is installed, open the store's developer page, read device and network-country
 * values, and query auto-time settings through a Java plugin class. Snapshot requests keep their
 * callback in a static field, so the static native-callable LoadCallback and SaveCallback can
 * reach it; LoadSnapshot and SaveSnapshot here invoke that callback straight away. The calls that
 * go through UnityPlayer dispose their Java proxies in using blocks.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class PlatformToolsManager : MonoBehaviour
{
	/// <summary>
	/// Managed copy of one snapshot; LoadCallback fills it from native memory.
	/// </summary>
	public struct SnapshotData
	{
		public byte[] data;
        public String fileName;
	}

	public delegate void LoadSnapshotCallback(SnapshotData[] data);
    public delegate void SaveSnapshotCallback(bool success);

	private static PlatformToolsManager _instance;
	public static PlatformToolsManager Instance
	{
		get
		{
			if (_instance == null)
			{
				var go = new GameObject("PlatformToolsManager");
				_instance = go.AddComponent<PlatformToolsManager>();
				DontDestroyOnLoad(go);
			}
			return _instance;
		}
	}

    public String clientVersion = "";

    public void Initialize()
    {
        // clientVersion stays empty until Initialize runs.
        clientVersion = GetAppBundleVersion();
    }

    public String GetAppBundleVersion()
    {
        return Application.version;
    }

    /// <summary>
    /// getLaunchIntentForPackage returns null when the package is not found or has no launcher
    /// activity; an exception is logged and also counts as not installed.
    /// </summary>
    public bool IsAppInstalled(String bundleID)
    {
        AndroidJavaObject ca = null;
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject ca1 = up.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject context = ca1.Call<AndroidJavaObject>("getApplicationContext"))
        using (AndroidJavaObject packageManager = context.Call<AndroidJavaObject>("getPackageManager"))
        {
            try
            {
                ca = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);

            }
            catch (Exception e)
            {
                Debug.Log("exception" + e.Message);
            }
            if (ca == null)//앱설치가 안되어 있으면
            {
                return false;

            }
            else
            {
                return true;
            }


        }
    }

    public void OpenMoregame()
    {
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject context = ca.Call<AndroidJavaObject>("getApplicationContext"))
        using (AndroidJavaObject packageManager = context.Call<AndroidJavaObject>("getPackageManager"))
        {
            // Asks which installer recorded the store package; a null or empty answer falls back
            // to opening the page through Application.OpenURL.
            string installer = packageManager.Call<string>("getInstallerPackageName", "com.android.vending");
            if (string.IsNullOrEmpty(installer)) // 설치된 앱이 아닐경우
            {
                Application.OpenURL("http://play.google.com/store/apps/dev?id=DEVELOPER_ID");
            }
            else
            {
                // Otherwise the store's own launch intent is reused as a BROWSABLE VIEW intent on
                // the same page and started from the current activity.
                using (AndroidJavaClass uri = new AndroidJavaClass("android.net.Uri")) 
                using (AndroidJavaObject uriJO = uri.CallStatic<AndroidJavaObject>("parse", "http://play.google.com/store/apps/dev?id=DEVELOPER_ID")) 
                using (AndroidJavaObject marketIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", "com.android.vending")) 
                {
                    marketIntent.Call<AndroidJavaObject>("setAction", "android.intent.action.VIEW");
                    marketIntent.Call<AndroidJavaObject>("addCategory", "android.intent.category.BROWSABLE");
                    marketIntent.Call<AndroidJavaObject>("setData", uriJO);
                    ca.Call("startActivity", marketIntent);
                }
            }
        }
    }

    /// <summary>
    /// Returns a new random GUID in upper case on each call, so the value is not the same across
    /// calls or launches.
    /// </summary>
    public string GetDeviceUUID()
    {
        return System.Guid.NewGuid().ToString().ToUpper();
    }

    //메인스레드에서만 사용할 수 있음
    public string GetGDPRCountryCode()
    {
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaObject telephonyManager = ca.Call<AndroidJavaObject>("getSystemService", "phone"))
        {
            // Returns the ISO country code of the current mobile network, as TelephonyManager
            // reports it.
            return telephonyManager.Call<string>("getNetworkCountryIso");
        }
    }

    /// <summary>
    /// Returns the ASCII bytes plus a zero terminator: "AB" gives {0x41, 0x42, 0x00}, and any
    /// character outside ASCII becomes '?'.
    /// </summary>
    public byte[] StringToAsciiBytes(string str)
	{
		byte[] bytes = ASCIIEncoding.ASCII.GetBytes(str);
		if (bytes == null)
			return null;
		
		byte[] sjstrz = new byte[bytes.Length + 1];
		for (int i = 0; i < bytes.Length; i++)
		{
			sjstrz[i] = bytes[i];
		}
		sjstrz[bytes.Length] = 0x00;
		return sjstrz;
	}

    /* 스냅샷 */
    //항상 메인스레드에서만 호출하면 됨
    [MonoPInvokeCallback(typeof(LoadSnapshotCallback_))]//네이티브에서 호출하기 위함
    unsafe static void LoadCallback(SnapshotDataUnsafe* dataList, int dataListSize)
	{
		// A null or empty native list reaches the callback as null. An entry with no data or a
		// size ≤ 0 keeps a default slot: with three entries where the second has size 0, the array
		// holds three items and item 1 has null data and a null name.
		if (sLoadSnapshotCallback != null)
		{
			SnapshotData[] snapshotList = null;
			if ((IntPtr)dataList != IntPtr.Zero && dataListSize > 0)
			{
				snapshotList = new SnapshotData[dataListSize];
				for (int i = 0; i < dataListSize; i++)
				{
                    if ((IntPtr)dataList[i].data != IntPtr.Zero && dataList[i].size > 0)
                    {
                        int dataSize = dataList[i].size;
                        snapshotList[i].data = new byte[dataSize];
                        // fileName is read as a zero-terminated native string.
                        snapshotList[i].fileName = new string(dataList[i].fileName);

                        // Copies byte by byte, so the managed array stays usable apart from the
                        // native buffer.
                        for (int j = 0; j < dataSize; j++)
                        {
                            snapshotList[i].data[j] = dataList[i].data[j];
                        }

                    }
				}
			}
			sLoadSnapshotCallback(snapshotList);
		}
	}

    /// <summary>
    /// Stores the callback in the static field that LoadCallback reads, then invokes it at once
    /// with null.
    /// </summary>
    public void LoadSnapshot(PlatformToolsManager.LoadSnapshotCallback callback)
    {
        sLoadSnapshotCallback = callback;
        if (sLoadSnapshotCallback != null)
            sLoadSnapshotCallback(null);
    }

    // 스냅샷 저장 결과는 메인 스레드에서만 받을 수 있음
    [MonoPInvokeCallback(typeof(SaveSnapshotCallback_))]//네이티브에서 호출하기 위함
    static void SaveCallback(bool success)
	{
		if (sSaveSnapshotCallback != null)
		{
			sSaveSnapshotCallback(success);
		}
	}

	/* 스냅샷 */
	public void SaveSnapshot(String fileName, byte[] data, SaveSnapshotCallback callback)
	{
        // Stores the callback for SaveCallback, as LoadSnapshot does, then invokes it at once with
        // false.
        sSaveSnapshotCallback = callback;
        if (sSaveSnapshotCallback != null)
            sSaveSnapshotCallback(false);
    }


    public void DeleteSnapshot(String fileName)
	{
    }

    public void OpenURL(String url)
    {
    }

    //자동시간,자동시간대 설정 유무 확인
    public bool IsAutoTimeEnabled()
    {
        // Each call creates a new Java class proxy for the plugin and calls its static method.
        return new AndroidJavaClass("com.veldera.aostoolmanager.AOSToolManager").CallStatic<bool>("isAutoTimeEnabled");
    }
    public bool IsAutoTimeZoneEnabled()
    {
        return new AndroidJavaClass("com.veldera.aostoolmanager.AOSToolManager").CallStatic<bool>("isAutoTimeZoneEnabled");
    }
    //안드로이드 설정 열기
    public void OpenDateSettings()
    {
        new AndroidJavaClass("com.veldera.aostoolmanager.AOSToolManager").CallStatic("StartActivity_DateSettings");
    }

    public int VelrovoPurchaseVerifyReceipt(String productId, String receipt)
    {
        return -1;
    }

    /// <summary>
    /// These fields are static because the native-callable methods are static and have no instance
    /// to read from.
    /// </summary>
    private static LoadSnapshotCallback sLoadSnapshotCallback;
	private static SaveSnapshotCallback sSaveSnapshotCallback;

	private unsafe delegate void LoadSnapshotCallback_(SnapshotDataUnsafe* dataList, int dataListSize);
	private delegate void SaveSnapshotCallback_(bool success);

	/// <summary>
	/// Native layout that LoadCallback reads: data points at size bytes, and fileName points at a
	/// zero-terminated string.
	/// </summary>
	private unsafe struct SnapshotDataUnsafe
	{
        public unsafe byte* data;
		public int size;
		public unsafe sbyte* fileName;
	}

}
