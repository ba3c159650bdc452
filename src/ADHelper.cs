/// <summary>
/// Ad calls named by placement, from the menus and the match. They go through AdHandler and need no
/// callback: a rewarded video's reward is given here, by its placement.
/// </summary>
public class ADHelper
{
	public static readonly ADHelper Instance = new ADHelper();

	// Without the ad host (a game scene started on its own) no ad is shown.
	public void ShowBanner(string placement)
	{
		if (AdHandler.GetInstance() != null)
		{
			AdHandler.GetInstance().showBanner();
		}
	}

	public void CloseBanner()
	{
		if (AdHandler.GetInstance() != null)
		{
			AdHandler.GetInstance().hideBanner();
		}
	}

	public void ShowInsert(string placement)
	{
		if (AdHandler.GetInstance() != null)
		{
			AdHandler.GetInstance().ShowInterstitialAd(null);
		}
	}

	public void ShowRewardVideo(string zone)
	{
		if (AdHandler.GetInstance() == null)
		{
			return;
		}

		AdHandler.GetInstance().showRewardVideo((AdHandler.RESULT result) =>
		{
			if (result == AdHandler.RESULT.SUCCESS || result == AdHandler.RESULT.FINISHED)
			{
				giveReward(zone);
			}
		});
	}

	/// <summary>
	/// The shop's free entries are entry 0 of the diamond and coin tables, the only ones it lists.
	/// Other placements give nothing.
	/// </summary>
	private void giveReward(string zone)
	{
		int gift_type;
		int gift_count;

		if (zone == "freediamond")
		{
			gift_type = 2;
			gift_count = ChargeData.getDiamondShop().getPriceCount(0);
		}
		else if (zone == "freecoin")
		{
			gift_type = 3;
			gift_count = ChargeData.getCoinShop().getPriceCount(0);
		}
		else
		{
			return;
		}

		GlobalData.savePresent(gift_type, gift_count);
		DataStoreHandler.save(null);

		if (ShopWindowMgr.instance != null)
		{
			ShopWindowMgr.instance.makeAdsRewardEvent(gift_type, gift_count);
		}
	}
}
