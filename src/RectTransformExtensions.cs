using System;
using UnityEngine;

/// <summary>
/// Tween helpers for RectTransform, on top of iTween.
/// </summary>
public static class RectTransformExtensions
{
	/// <summary>
	/// Slides anchoredPosition to target over time seconds after delay seconds, then calls
	/// onComplete.
	/// </summary>
	public static void MoveTo(this RectTransform rt, Vector2 target, float time, float delay, iTween.EaseType ease, Action onComplete)
	{
		iTween.ValueTo(rt.gameObject, iTween.Hash(
			"from", rt.anchoredPosition,
			"to", target,
			"time", time,
			"delay", delay,
			"easetype", ease,
			"onupdate", (Action<object>)(value => rt.anchoredPosition = (Vector2)value),
			"oncomplete", (Action<object>)(param => { if (onComplete != null) onComplete(); })));
	}
}
