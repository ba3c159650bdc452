using System.Globalization;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

// the start's consent windows and the reminders, by typed lines as at the host's prompt
public class ConsentTests
{
	const string TERMS = "Canvas/PopupWindowHandler/TermsManager(Clone)/";

	// only a Korean-language device is asked: both boxes ticked, the start goes on, and the next start asks no more
	[Fact]
	public void KoreanDeviceAgreesToTheTermsOnce()
	{
		SystemLanguage language = Application.systemLanguage;
		Application.systemLanguage = SystemLanguage.Korean;
		try
		{
			string save = Game.Start();
			Assert.False(MainHandlerMgr.isMainMenuStarted());

			Assert.Equal("", Game.Command("toggle " + TERMS + "PersonalInfomation on"));
			Assert.Equal("", Game.Command("call TermsManager OnPersonalInfomationToggleChanged " + TERMS + "PersonalInfomation"));
			Assert.NotNull(Game.Find<TermsManager>());
			Assert.Equal("", Game.Command("toggle " + TERMS + "TermsOfService on"));
			Assert.Equal("", Game.Command("call TermsManager OnTermsOfServiceToggleChanged " + TERMS + "TermsOfService"));
			Assert.True(Game.RunUntil(MainHandlerMgr.isMainMenuStarted));
			Assert.Null(Game.Find<TermsManager>());

			Game.Start(save);
			Assert.True(MainHandlerMgr.isMainMenuStarted());
		}
		finally
		{
			Application.systemLanguage = language;
		}
	}

	// a device in an EU region is asked at the first start; agreeing goes on to the main menu and is saved
	[Fact]
	public void EuDeviceAgreesToGdprAtTheFirstStart()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Game.Start();
			Assert.True(VelrovoCommon.isGDPRCountry);
			Assert.False(MainHandlerMgr.isMainMenuStarted());

			Assert.Equal("", Game.Command("call GDPRManager OnReadAndAgreeButtonClick"));
			Assert.True(Game.RunUntil(MainHandlerMgr.isMainMenuStarted));
			Assert.True(VelrovoSave.IsAgreeGEPR());
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	// push on: the two daily reminders are scheduled when the app loses focus or quits and cancelled when
	// it comes back; push off: none
	[Fact]
	public void LosingFocusSchedulesTheDailyReminders()
	{
		Game.StartAfterTutorial();
		NotificationManager.Scheduled.Clear();

		Game.Command("focus off");
		Assert.Equal(2, NotificationManager.Scheduled.Count);
		Assert.All(NotificationManager.Scheduled, n => Assert.True(n.Repeat && n.Delay > System.TimeSpan.Zero && n.Delay <= System.TimeSpan.FromDays(1)));
		Game.Command("focus on");
		Assert.Empty(NotificationManager.Scheduled);

		Game.Command("call TopMenuMgr onOptionButtonClick");
		Game.Command("call OptionWindowMgr OnPushOffButtonClick");
		Game.Command("focus off");
		Assert.Empty(NotificationManager.Scheduled);
		Game.Command("focus on");
		Game.Command("call OptionWindowMgr OnPushOnButtonClick");
		Assert.False(Program.Command("quit", System.IO.TextWriter.Null));
		Assert.Equal(2, NotificationManager.Scheduled.Count);
	}
}
