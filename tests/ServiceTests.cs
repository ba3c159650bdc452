using GoogleMobileAds.Api;
using GooglePlayGames;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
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

	// in an EU region the option window's GDPR button (each time the window opens) asks again: agreeing
	// is saved; refusing is confirmed, saved, and the app quits
	[Fact]
	public void GdprConsentFromOptionsIsSaved()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Game.Start();
			Assert.Equal("", Game.Command("call GDPRManager OnReadAndAgreeButtonClick"));
			Assert.True(Game.RunUntil(MainHandlerMgr.isMainMenuStarted));
			Engine.Frames(10);

			foreach (bool agree in new[] { true, false }) {
				Assert.Equal("", Game.Command("call TopMenuMgr onOptionButtonClick"));
				Assert.Equal("", Game.Command("press Canvas/MainHandler/OptionWindow(Clone)/GDPRButton"));
				Engine.Frames(2);
				Assert.Equal("", Game.Command(agree ? "call GDPRManager OnReadAndAgreeButtonClick" : "call GDPRManager OnDisagreeButtonClick"));
				if (!agree) Assert.Equal("", Game.Command("call GDPRManager OnYesButtonClick"));
				Engine.Frames(2);
				Assert.Null(Game.Find<GDPRManager>());
				VelrovoSave.loadFile();
				Assert.Equal(agree, VelrovoSave.IsAgreeGEPR());
				Game.Command("call OptionWindowMgr onBackButtonClick");
			}
			Assert.True(Engine.QuitRequested);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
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
