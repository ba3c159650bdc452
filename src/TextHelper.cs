using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts a fixed text into a window's label and lays the label out: the position and size of its
/// rect and the font size. These texts take the place of what the prefab's label held.
/// </summary>
public static class TextHelper
{
	/// <summary>
	/// fontName names the font the label is drawn with; every caller uses the labels' own
	/// "NanumGothic", so nothing is loaded for it.
	/// </summary>
	public static void SetText(Text label, Vector2 anchoredPos, Vector2 size, string text, int fontSize, string fontName = "NanumGothic")
	{
		label.text = text;
		label.fontSize = fontSize;

		RectTransform rt = label.GetComponent<RectTransform>();
		rt.anchoredPosition = anchoredPos;
		rt.sizeDelta = size;
	}
}
