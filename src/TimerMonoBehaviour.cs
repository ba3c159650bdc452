/*
 * Each frame, adds elapsed milliseconds to every TimerData added through addTimer. When a timer
 * passes its TimerTime, it calls the listener's onTimer with the id and removes the timer.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 타이머 데이터
/// </summary>
public class TimerData
{
	public int TimerID;
	public double TimerTime;
	public double calTime;
	public TimerListener mListener;

	public TimerData(int timer_id, double timer_time, TimerListener listener)
	{
		TimerID = timer_id;
		TimerTime = timer_time;
		mListener = listener;

		calTime = 0;
	}

	public void init()
	{
		TimerID = 0;
		TimerTime = 0;

		mListener = null;

		calTime = 0;
	}
}

/// <summary>
/// 타이머 모노 비헤이비어
/// </summary>
public class TimerMonoBehaviour : MonoBehaviour
{
	/// <summary>
	/// 리스트 데이타
	/// </summary>
	protected List<TimerData> listData = new List<TimerData>();

	/// <summary>
	/// 타이머 추가
	/// </summary>
	public void addTimer(int timer_id, double timer_time, TimerListener listener)
	{
		listData.Add (new TimerData (timer_id, timer_time, listener));
	}

	/// <summary>
	/// 타이머 프로세싱
	/// </summary>
	protected virtual void Update()
	{
		int count = listData.Count;

		for (int i = 0; i < count; i++)
		{
			// Timers with an id of 0 or below are never advanced or fired.
			if ((null != listData [i]) && (0 < listData [i].TimerID))
			{
				// Seconds are converted to milliseconds, so a 0.016 s frame adds 16.
				listData [i].calTime += Time.deltaTime * 1000;

				if ((listData[i].calTime > listData [i].TimerTime) && (null != listData [i].mListener))
				{
					listData [i].mListener.onTimer (listData [i].TimerID);

					listData.RemoveAt( i );
					// Returning after one removal means at most one timer fires per frame, and
					// entries after it gain no time that frame.
					return;
				}
			}
		}
	}
}
