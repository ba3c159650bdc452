/*
 * Time helpers in milliseconds. Now returns the live clock only when the device reports both
 * automatic time and automatic time zone enabled; otherwise it returns the instant last stored by
 * SetPauseTime.
 */
using System;
using UnityEngine;

/// <summary>
/// 타입.
/// </summary>
public class Times
{
	public const long SECOND_MILLISECOND = 1000;
	public const long MINUTE_MILLISECOND = 60000;
	public const long HOUR_MILLISECOND = 3600000;
	public const long DAY_MILLISECOND = 86400000;
    public static DateTime mPauseTime;


    /** 현재 시간. */
    public static long getNowTime()
	{
		// Ticks are 100 ns each, so dividing by 10000 gives milliseconds since DateTime.MinValue.
		return Now().Ticks / 10000;
	}

    public static DateTime Now()
    {
        if (PlatformToolsManager.Instance.IsAutoTimeEnabled() && PlatformToolsManager.Instance.IsAutoTimeZoneEnabled())
        {
            return DateTime.Now;
        }
        else
        {
            // Before any call to SetPauseTime, this is default(DateTime).
            return mPauseTime;
        }
    }

    public static void SetPauseTime()
    {
        mPauseTime = DateTime.Now;
    }

    /// <summary>
    /// 현재 시간에서 특정시간(day, Hour, Millisecond)을 더한 시간의 long 값을 return.
    /// </summary>
    /// <returns></returns>
    public static long getTimeAddTime(int days, int hours, int minute, int seconds)
	{
		DateTime date = Now();
		// For example, (1, 2, 0, 0) moves the result 26 hours past Now.
		TimeSpan timespan = new TimeSpan (days, hours, minute, seconds);

		return date.Add (timespan).Ticks / 10000;
	}
}
