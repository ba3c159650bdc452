// Stands in for the Simple Android Notifications plugin (Assets.SimpleAndroidNotifications). There is
// no device to post to: a notification sent is kept in Scheduled, and CancelAll moves every kept one
// to Cancelled, so a test or the host can see what the game scheduled and cancelled (both are printed).
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleAndroidNotifications.Data;
using Assets.SimpleAndroidNotifications.Enums;

namespace Assets.SimpleAndroidNotifications
{
	public static class NotificationManager
	{
		public static readonly List<NotificationParams> Scheduled = new List<NotificationParams>();
		public static readonly List<NotificationParams> Cancelled = new List<NotificationParams>();

		public static int SendCustom(NotificationParams notificationParams)
		{
			Scheduled.Add(notificationParams);
			Console.Out.WriteLine("Notification " + notificationParams.Id + " scheduled in " + notificationParams.Delay
				+ ": " + notificationParams.Title + ": " + notificationParams.Message);
			return notificationParams.Id;
		}

		public static void CancelAll()
		{
			Console.Out.WriteLine("Notifications cancelled: " + Scheduled.Count);
			Cancelled.AddRange(Scheduled);
			Scheduled.Clear();
		}
	}
}

namespace Assets.SimpleAndroidNotifications.Data
{
	public class NotificationParams
	{
		public int Id;
		public TimeSpan Delay;
		public bool Repeat;
		public TimeSpan RepeatInterval;
		public string Title;
		public string Message;
		public NotificationIcon SmallIcon;
		public Color SmallIconColor;
		public string LargeIcon;
		public bool Light;
		public Color LightColor;
		public int LightOnMs;
		public int LightOffMs;
		public NotificationExecuteMode ExecuteMode;
	}
}

namespace Assets.SimpleAndroidNotifications.Enums
{
	public enum NotificationIcon
	{
		Biohazard
	}

	public enum NotificationExecuteMode
	{
		Inexact
	}
}

namespace Assets.SimpleAndroidNotifications.Helpers
{
	public static class NotificationIdHandler
	{
		private static int sLastId;

		public static int GetNotificationId()
		{
			return ++sLastId;
		}
	}
}
