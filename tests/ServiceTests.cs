using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// the jobs that go out to a service stand-in: ads, the store, notifications, consent, sign-in, more games
public class ServiceTests
{
	// the shop's free entry: a rewarded video, then its diamonds and the reward window
	[Fact]
	public void ShopAdGivesFreeDiamonds()
	{
		Game.StartAfterTutorial();
		long diamonds = GlobalData.getDiamondCount();
		int shown = RewardBasedVideoAd.Instance.ShowCount;

		Assert.Equal("", Game.Command("call MainMenuMgr onShopButtonClick"));
		Assert.Equal("", Game.Command("call ShopCellMgr onAdButtonClick"));
		Engine.Frames(5);

		Assert.Equal(shown + 1, RewardBasedVideoAd.Instance.ShowCount);
		Assert.Equal(diamonds + ChargeData.getDiamondShop().getPriceCount(0), GlobalData.getDiamondCount());
		Assert.NotNull(Game.Find<CardRewardWindowMgr>());
	}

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

	// the store answers the shop's purchase handler: unpaid, and a paid one whose receipt can't be verified
	[Fact]
	public void RealMoneyPurchaseStaysUnpaid()
	{
		Game.StartAfterTutorial();
		long diamonds = GlobalData.getDiamondCount(), paid = GlobalData.getBuyPaidItemCount();
		Assert.Equal("", Game.Command("call MainMenuMgr onShopButtonClick"));
		ShopWindowMgr shop = Game.Find<ShopWindowMgr>();
		Assert.Null(Game.Find<TimerWindowMgr>());
		var answers = new System.Collections.Generic.List<InApp.RESULT>();
		InApp.OnPurchaseResult handler = (id, result) => { answers.Add(result); shop.OnVelrovoPurchaseResult(id, result); };

		InApp.Purchase("pzh_diamond_200", handler);
		TestStore.SetPaidForTest(true);
		try
		{
			InApp.Purchase("pzh_diamond_200", handler);
		}
		finally
		{
			TestStore.SetPaidForTest(false);
		}
		Engine.Frames(2);

		Assert.Equal(new[] { InApp.RESULT.FAIL_PaymentDeclined, InApp.RESULT.FAIL_VerifyReceiptServer }, answers);
		Assert.Equal(diamonds, GlobalData.getDiamondCount());
		Assert.Equal(paid, GlobalData.getBuyPaidItemCount());
		Assert.NotNull(Game.Find<TimerWindowMgr>());	// the shop's "purchase cancelled" message
	}

	// the start asks only where the network country is in the EU (not this machine's region); Options opens it anyway
	[Fact]
	public void GdprConsentFromOptionsIsSaved()
	{
		Game.StartAfterTutorial();
		Assert.False(VelrovoCommon.isGDPRCountry);	// a region outside the EU: the start asks nothing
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
