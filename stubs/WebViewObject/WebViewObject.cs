// Stands in for the unity-webview plugin's WebViewObject. There is no browser here: the component
// records the page it was asked to show (Url), its margins and whether it is visible; no page is
// loaded and no script is run.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public delegate void Callback(string msg);

	public string Url;
	public bool Visible;
	public int MarginLeft, MarginTop, MarginRight, MarginBottom;

	public void Init(Callback cb = null, bool transparent = false, string ua = "", Callback err = null, Callback httpErr = null,
		Callback ld = null, bool enableWKWebView = false, Callback started = null)
	{
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		MarginLeft = left;
		MarginTop = top;
		MarginRight = right;
		MarginBottom = bottom;
	}

	public void SetVisibility(bool v)
	{
		Visible = v;
	}

	public void LoadURL(string url)
	{
		Url = url;
	}

	public void EvaluateJS(string js)
	{
	}
}
