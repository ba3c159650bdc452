using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 타입 정리
/// </summary>
public class StaticTimes
{
	public const long ONE_DAY_TIME = Times.DAY_MILLISECOND;

	/// <summary>
	/// 년월일 시분초를 밀리세컨드로 표현.
	/// </summary>
	/// <returns>The mili time.</returns>
	/// <param name="year">Year.</param>
	/// <param name="month">Month.</param>
	/// <param name="day">Day.</param>
	/// <param name="hour">Hour.</param>
	/// <param name="minute">Minute.</param>
	/// <param name="seconde">Seconde.</param>
	public static long getMiliTime(int year, int month, int day, int hour, int minute, int seconde)
	{
		// Hour 24 becomes 0 on the same day.
		if (hour >= 24) 
		{
			hour -= 24;
		}

		DateTime date1 = new DateTime (year, month - 1, day, hour, minute, seconde);

		return date1.Ticks;
	}

	/// <summary>
	/// 밀리초에서 년을 얻는다.
	/// </summary>
	public static int getYear(long time)
	{
		// time is in milliseconds; multiplying by 10000 turns it into DateTime ticks of 100 ns.
		DateTime date1 = new DateTime (time * 10000);

		//yyyy
		return CultureInfo.InvariantCulture.Calendar.GetYear(date1);
	}

	/// <summary>
	/// 밀리초에서 월을 얻는다.
	/// </summary>
	public static int getMonth(long time)
	{
		DateTime date1 = new DateTime (time * 10000);

		//MM
		return CultureInfo.InvariantCulture.Calendar.GetMonth(date1);
	}

	/// <summary>
	/// 밀리초에서 일을 얻는다.
	/// </summary>
	public static int getDay(long time)
	{
		DateTime date1 = new DateTime (time * 10000);

		//dd
		return CultureInfo.InvariantCulture.Calendar.GetDayOfMonth(date1);
	}

	/// <summary>
	/// 밀리초에서 요일(1~7)을 얻는다.
	/// </summary>
	public static int getDate(long time)
	{
		DateTime date1 = new DateTime (time * 10000);

		// Sunday gives 1 and Saturday gives 7.
		return (int)CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(date1) + 1;
	}

	/// <summary>
	/// 밀리초에서 시간(24)을 얻는다.
	/// </summary>
	public static int getHour(long time)
	{
		DateTime date1 = new DateTime (time * 10000);

		return CultureInfo.InvariantCulture.Calendar.GetHour(date1);
	}

	/// <summary>
	/// 밀리초에서 분(60)을 얻는다.
	/// </summary>
	public static int getMinute(long time)
	{
		DateTime date1 = new DateTime (time * 10000);

		return CultureInfo.InvariantCulture.Calendar.GetMinute(date1);
	}
	/// <summary>
	/// 밀리초에서 주(52)정도를 얻는다.
	/// </summary>
	public static int getWeekOfYear(long time)
	{
		DateTimeFormatInfo fmt = System.Globalization.DateTimeFormatInfo.CurrentInfo;

		DateTime date1 = new DateTime (time * 10000);

		// Uses the current culture's week rules, so the result can differ with device locale.
		return fmt.Calendar.GetWeekOfYear(date1, fmt.CalendarWeekRule, fmt.FirstDayOfWeek);
	}

	/// <summary>
	/// 밀리초에서 일(365,31)을 얻는다.
	/// </summary>
	public static int getDifferenceOfDate(long prev_time, long now_time)
	{
		DateTime date1 = new DateTime (prev_time * 10000);
		DateTime date2 = new DateTime (now_time * 10000);

		return getDifferenceOfDate( date1.Year, date1.Month
			, date1.Day
			, date2.Year
			, date2.Month
			, date2.Day
		);
	}

	/// <summary>
	/// Counts whole calendar days with no time of day. The result is negative when the second date
	/// is earlier.
	/// </summary>
	public static int getDifferenceOfDate(int nYear1, int nMonth1, int nDay1
		, int nYear2, int nMonth2, int nDay2)
	{
		System.DateTime _fromDate = new System.DateTime(nYear1,nMonth1,nDay1);
		System.DateTime _toDate = new System.DateTime(nYear2,nMonth2,nDay2);

		System.TimeSpan _diffTime = _toDate - _fromDate;

		return (int)_diffTime.TotalDays;
	}
}
