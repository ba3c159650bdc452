using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

/// <summary>
/// 약관보기(웹뷰) 창
/// </summary>
public class WebViewManager : MonoBehaviour
{

	/// <summary>
	/// URL 정보
	/// </summary>
	[SerializeField]
	private string Url;

	/// <summary>
	/// 개인정보  = 0, 이용약관 = 1 등 구별키
	/// </summary>
	[SerializeField]
	private int Index;

	/// <summary>
	/// The padding values are pixels taken from screen size in Start; with Index other than 0 or 1,
	/// left and right stay 0.
	/// </summary>
	private int LeftPadding;
	private int RightPadding;
	private int TopPadding;
	private int BottomPadding;

	private WebViewObject mWebViewObject;


	/// <summary>
	/// 메모리 삭제시 호출되는 이벤트
	/// </summary>
    protected virtual void OnDestroy()
    {
		// The web view lives on a separate GameObject, so it has to be destroyed along with this
		// window.
		Destroy(mWebViewObject);
    }

	/// <summary>
	/// 시작시 호출되는 이벤트
	/// </summary>
    IEnumerator Start()
    {
		Log.Print("############# 0-1 : " + Index);
		// Index 0 puts the view on the left half and index 1 on the right half; on a 1280-wide
		// screen 0.06 and 0.51 give 76 and 652 pixels.
		if (Index == 0 )
		{
			// 윈도우 상의 Left Padding Size는 5.6%이다.
			LeftPadding = (int)(Screen.width * 0.06f);

			// 윈도우 상의 Right Padding Size는 51.08%이다.
			RightPadding = (int)(Screen.width * 0.51f);
		}
		else if (Index == 1)
		{
			// 윈도우 상의 Left Padding Size는 51.1%이다.
			LeftPadding = (int)(Screen.width * 0.51f);

			// 윈도우 상의 Right Padding Size는 5.6%이다.
			RightPadding = (int)(Screen.width * 0.06f);
		}

		// 윈도우 상의 Top Padding Size는 5.1%이다.
		TopPadding = (int)(Screen.height * 0.05f);

		// 윈도우 상의 Bottom Padding Size는 20.1%이다.
		BottomPadding = (int)(Screen.height * 0.2f);

		Log.Print("############# 0-2 : " + Index);
		mWebViewObject = (new GameObject ("WebViewObject")).AddComponent<WebViewObject> ();
		mWebViewObject.Init (
			(msg) =>
			{
				Log.Print (string.Format ("CallFromJS[{0}]", msg));
			},
			false,
			"",
			(msg) =>
			{
				Log.Print (string.Format ("CallOnError[{0}]", msg));	
			},
			null,
			(msg) =>
			{
				Log.Print (string.Format ("CallOnLoaded[{0}]", msg));
				// Once a page has loaded, the user agent is sent back through the JS callback,
				// which only logs it.
				mWebViewObject.EvaluateJS("Unity.call('ua=' + navigator.userAgent)");
			},
			true,
			(msg) =>
			{
				Log.Print (string.Format ("CallOnStarted[{0}]", msg));
			});
        // Start returns the loading coroutine, so Unity keeps running it as part of Start.
        return WebViewLoadURL(mWebViewObject);
    }

	/// <summary>
	/// html 파일을 읽어서 표시해준다.
	/// </summary>
	/// <param name="webView">로드할 웹뷰</param>
    IEnumerator WebViewLoadURL(WebViewObject webView)
    {
		Log.Print("Index = " + Index + ", Url = " + Url + ", Left = " + LeftPadding + ", Right = " + RightPadding + ", Top = " + TopPadding + ", Bottom = " + BottomPadding);
        webView.SetMargins(LeftPadding, TopPadding, RightPadding, BottomPadding);
        webView.SetVisibility(true);

        // Any Url starting with "http" loads directly, with spaces encoded as %20.
        if (Url.StartsWith("http"))
        {
            webView.LoadURL(Url.Replace(" ", "%20"));
        }
        else
        {
            var exts = new string[]{
                ".html"
            };
            foreach (var ext in exts)
            {
                string url = Url.Replace(".html", ext);
                var src = System.IO.Path.Combine(Application.streamingAssetsPath, url);
                var dst = System.IO.Path.Combine(Application.persistentDataPath, url);
                byte[] result = null;
                // Android streaming assets sit inside the package and have a "://" path, so they
                // must be read through WWW and not through File.
                if (src.Contains("://"))
                {
                    var www = new WWW(src);
					Log.Print("############# 1 : " + Url);
                    yield return www;
					Log.Print("############# 2 : " + Url);
                    result = www.bytes;
                }
                else
                {
                    result = System.IO.File.ReadAllBytes(src);
                }
                System.IO.File.WriteAllBytes(dst, result);
                if (ext == ".html")
                {
                    webView.LoadURL("file://" + dst.Replace(" ", "%20"));
                    break;
                }
            }
        }
    }
}
