using Assets.SimpleAndroidNotifications;
using GoogleMobileAds.Api;
using GooglePlayGames;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// the jobs that go out to a service stand-in: ads, the store, notifications, consent, sign-in, more games
public class ServiceTests
{
	// an interstitial on the way to a stage, a banner when the match starts
	[Fact]
	public void StageButtonShowsAnInterstitialAndTheMatchABanner()
	{
		Game.StartAfterTutorial();
		int interstitials = InterstitialAd.ShowCount, banners = BannerView.ShowCount;

		Assert.Equal("", Game.Command("call MainMenuMgr onStageButtonClick"));
		Assert.Equal(interstitials + 1, InterstitialAd.ShowCount);

		Assert.Equal("", Game.Command("call ItemMgr onGameStartButtonClick"));
		Engine.Frames(2);
		Assert.Equal("", Game.Command("call StageMgr clickStage 0 0"));
		Engine.Frames(2);
		Assert.Equal("", Game.Command("call WeaponHaveListMgr OnGameStartButtonClick"));
		Assert.True(Game.RunUntil(() => GameProcess.GetInstance() != null && GameProcess.GetInstance().GetStageWaves() != null, 300));
		Assert.Equal(banners + 1, BannerView.ShowCount);
	}

	// a purchase the store delivers on its own (a restore) reaches the game's listener, which the title set up: its
	// receipt can't be verified, so nothing is given
	[Fact]
	public void StoreDeliveredPurchaseIsRefusedByReceiptValidation()
	{
		Game.StartAfterTutorial();
		long diamonds = GlobalData.getDiamondCount(), paid = GlobalData.getBuyPaidItemCount();
		IStoreListener listener = (IStoreListener)typeof(InApp).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		string receipt = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"1\",\"Payload\":\"\"}";

		Assert.Equal(PurchaseProcessingResult.Complete, listener.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition("pzh_diamond_200"), receipt))));
		Engine.Frames(2);
		Assert.Equal(diamonds, GlobalData.getDiamondCount());
		Assert.Equal(paid, GlobalData.getBuyPaidItemCount());
	}

	// push on: the two daily reminders are scheduled when the app loses focus and cancelled when it comes back;
	// push off: none
	[Fact]
	public void LosingFocusSchedulesTheDailyReminders()
	{
		Game.StartAfterTutorial();
		NotificationManager.Scheduled.Clear();

		Engine.ApplicationFocus(false);
		Assert.Equal(2, NotificationManager.Scheduled.Count);
		Assert.All(NotificationManager.Scheduled, n => Assert.True(n.Repeat && n.Delay > System.TimeSpan.Zero && n.Delay <= System.TimeSpan.FromDays(1)));

		Engine.ApplicationFocus(true);
		Assert.Empty(NotificationManager.Scheduled);

		Assert.Equal("", Game.Command("call TopMenuMgr onOptionButtonClick"));
		Assert.Equal("", Game.Command("call OptionWindowMgr OnPushOffButtonClick"));
		Engine.ApplicationFocus(false);
		Assert.Empty(NotificationManager.Scheduled);
		Assert.False(GlobalData.getOptionData().getOptionData().isPushOn());
	}

	// the start asks only where the network country is in the EU (here there is none); Options opens it anyway
	[Fact]
	public void GdprConsentFromOptionsIsSaved()
	{
		Game.StartAfterTutorial();
		Assert.False(VelrovoCommon.isGDPRCountry);	// no network country here: the start asks nothing
		Assert.Equal("", Game.Command("call TopMenuMgr onOptionButtonClick"));

		Assert.Equal("", Game.Command("call OptionWindowMgr OnGDPRButtonClick"));
		Engine.Frames(2);
		Assert.Equal("", Game.Command("call GDPRManager OnReadAndAgreeButtonClick"));
		Engine.Frames(2);
		Assert.Null(Game.Find<GDPRManager>());
		VelrovoSave.loadFile();
		Assert.True(VelrovoSave.IsAgreeGEPR());

		// refusing: confirmed, saved, and the app quits
		Assert.Equal("", Game.Command("call OptionWindowMgr OnGDPRButtonClick"));
		Engine.Frames(2);
		Assert.Equal("", Game.Command("call GDPRManager OnDisagreeButtonClick"));
		Assert.Equal("", Game.Command("call GDPRManager OnYesButtonClick"));
		VelrovoSave.loadFile();
		Assert.False(VelrovoSave.IsAgreeGEPR());
		Assert.True(Engine.QuitRequested);
	}

	// only a Korean-language device is asked: both boxes ticked, the start goes on, and the next start asks no more
	[Fact]
	public void KoreanDeviceAgreesToTheTermsOnce()
	{
		SystemLanguage language = Application.systemLanguage;
		Application.systemLanguage = SystemLanguage.Korean;
		try
		{
			string save = Game.Start();
			TermsManager terms = Game.Find<TermsManager>();
			Assert.NotNull(terms);
			Assert.False(MainHandlerMgr.isMainMenuStarted());

			terms.OnPersonalInfomationToggleChanged(Check(terms, "PersonalInfomation"));
			Assert.NotNull(Game.Find<TermsManager>());
			terms.OnTermsOfServiceToggleChanged(Check(terms, "TermsOfService"));
			Assert.True(Game.RunUntil(MainHandlerMgr.isMainMenuStarted));
			Assert.Null(Game.Find<TermsManager>());

			Game.Start(save);
			Assert.True(MainHandlerMgr.isMainMenuStarted());
			Assert.True(VelrovoSave.IsAgreeTerms());
		}
		finally
		{
			Application.systemLanguage = language;
		}
	}

	// the toggle a tap turns on, as its prefab passes it to the handler
	static Toggle Check(TermsManager terms, string name)
	{
		Toggle toggle = terms.transform.Find(name).GetComponent<Toggle>();
		toggle.isOn = true;
		return toggle;
	}

	// signed out: both buttons ask to sign in; yes goes back through the title, where the sign-in is refused
	[Fact]
	public void LeaderboardAndAchievementsAskToSignInAndSignInIsRefused()
	{
		Game.StartAfterTutorial();
		int requests = PlayGamesPlatform.Instance.SignInRequests;
		Assert.Equal("", Game.Command("call TopMenuMgr onOptionButtonClick"));

		Assert.Equal("", Game.Command("call OptionWindowMgr onLeaderboardButtonClick"));
		Engine.Frames(2);
		Assert.NotNull(Game.Find<YesNoWindowMgr>());
		Assert.Equal("", Game.Command("call YesNoWindowMgr onYesClick"));
		Assert.True(Game.RunUntil(() => Game.Find<TitlePageMgr>() == null && Game.Find<MainMenuMgr>() != null));
		Assert.Equal(requests + 1, PlayGamesPlatform.Instance.SignInRequests);
		Assert.False(LoginSaveFileHandler.isSignIn());
		Assert.Null(Game.Find<YesNoWindowMgr>());

		Engine.Frames(2);
		Assert.Equal("", Game.Command("call TopMenuMgr onOptionButtonClick"));
		Assert.Equal("", Game.Command("call OptionWindowMgr onAchievementButtonClick"));
		Engine.Frames(2);
		Assert.NotNull(Game.Find<YesNoWindowMgr>());
	}

	// the top menu's hidden more-games button: no list without a network, so the store's developer page opens
	[Fact]
	public void MoreGamesWithoutNetworkOpensTheStorePage()
	{
		Game.StartAfterTutorial();

		Assert.Equal("", Game.Command("call TopMenuMgr onMoreGameButtonClick"));
		Engine.Frames(5);

		Assert.Empty(MoreGameManager.Instance.moreGamePackages);
		Assert.Contains("http://play.google.com/store/apps/dev?id=DEVELOPER_ID", Application.OpenedURLs);
		Assert.Null(Game.Find<MoreGamePageManager>());
	}
}
