/*
 * Schedules daily-repeating Android notifications through SimpleAndroidNotifications and cancels
 * all of them; Init does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Assets.SimpleAndroidNotifications;

public class NotificationMgr : MonoBehaviour
{
	public static void Init()
	{
	}

	public static void Set(int id, string title, string body, int hour)
	{
		// Times.Now can return the stored pause time instead of the live clock, which shifts the
		// computed delay.
		DateTime now = Times.Now ();
		DateTime _day;
		// Once the hour has been reached today, the first notification is tomorrow. With hour 9,
		// at 21:30 the delay is 11.5 hours, and at 8:00 it is 1 hour.
		if (now.Hour >= hour)
		{
			_day = now.AddDays (1);
		} else
		{
			_day = now;
		}			

		// Minutes and seconds are zeroed, so the notification lands on the full hour.
		TimeSpan delay = new DateTime (_day.Year, _day.Month, _day.Day, hour, 0, 0) - now;

		// Send a simple notification
		NotificationManager.SendCustom(new Assets.SimpleAndroidNotifications.Data.NotificationParams
	    {
	        Id = Assets.SimpleAndroidNotifications.Helpers.NotificationIdHandler.GetNotificationId(),
	        Delay = delay,
	        Title = title,
	        Message = body,
	        Light = true,
	        LightOnMs = 1000,
	        LightOffMs = 1000,
	        LightColor = Color.magenta,
	        SmallIcon = Assets.SimpleAndroidNotifications.Enums.NotificationIcon.Biohazard,
	        SmallIconColor = new Color(0, 0.5f, 0),
	        LargeIcon = "app_icon",
	        ExecuteMode = Assets.SimpleAndroidNotifications.Enums.NotificationExecuteMode.Inexact,
			Repeat = true,
			RepeatInterval = TimeSpan.FromDays(1)
	    });
	}

	public static void Cancel()
	{
		NotificationManager.CancelAll ();
	}
}
