/*
 * Displays one shop entry in a table view and forwards its button clicks. ShopCellData carries an
 * entry's index, shop type, price, asset type and counts, plus the listener that handles
 * purchases. UpdateContent stores that data, fills the icon, count, bonus and title labels, and
 * shows exactly one action button. The click handlers play the select sound and then pass the
 * stored shop type and index to the listener, asking it either to buy or to show an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCellData
{
	public int
		iIndex { get; set; }
	public int
		iShopType { get; set; }
	public int
		iPriceType { get; set; }
	public int
		iPrice { get; set; }
	public int
		iAssetType { get; set; }
	public int
		iAssetCount { get; set; }
	public int
		iBonusCount { get; set; }
	/// <summary>
	/// Receives onBuyItem and onShowAds; when null, a click only plays the sound.
	/// </summary>
	public ShopCellListener
		mListener { get; set; }
	
	public ShopCellData(int index
		, int shop_type
		, int price_type
		, int price_count
		, int asset_type
		, int asset_count
		, int bonus_count
		, ShopCellListener listener)
	{
		iIndex = index;
		iShopType = shop_type;
		iPriceType = price_type;
		iPrice = price_count;
		iAssetType = asset_type;
		iAssetCount = asset_count;
		iBonusCount = bonus_count;
		mListener = listener;
	}
}

public class ShopCellMgr : TableViewCell<ShopCellData>
{
	/// <summary>
	/// ShopScrollViewMgr reads these from the standard cell as the size of every row.
	/// </summary>
	public float CELL_WIDTH;
	public float CELL_HEIGHT;
			
	[SerializeField]
	private Text
		mTitleLabel;

	[SerializeField]
	private Image
		mIconImage;
	
	[SerializeField]
	private Text
		mCountLabel;
	
	[SerializeField]
	private Text
		mBonusLabel;
	
	[SerializeField]
	private Button
		DiamondButton;
	
	[SerializeField]
	private Button
		CoinButton;

	[SerializeField]
	private Button
		AdButton;
	
	private ShopCellData
		mShopCellData;
			
	public override void UpdateContent(ShopCellData itemData)
	{
		mShopCellData = itemData;
		
		// Special-shop entries show no icon; other types look the sprite up by asset type.
		if ( itemData.iShopType != ChargeData.SHOP_SPECIAL )
		{
			mIconImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getAssetPath(itemData.iAssetType),
			                                                        SpriteMgr.getAssetName(itemData.iAssetType));
		}
		else
		{
			mIconImage.gameObject.SetActive(false);
		}
		
		mCountLabel.text = string.Format("x {0}", itemData.iAssetCount);
		// The bonus line appears only for a positive bonus count.
		if ( itemData.iBonusCount > 0 )
		{
			mBonusLabel.gameObject.SetActive(true);
			TextHelper.SetText(mBonusLabel, 
			                   new Vector2(0, -80),
			                   new Vector2(200, 60), 
			                   string.Format("+额外获得 {0}", itemData.iBonusCount), 
			                   60, 
			                   "NanumGothic");
		}
		else
		{
			mBonusLabel.gameObject.SetActive(false);
		}
		
		// The title shows the total received; for example, asset count 100 with bonus 20 gives the
		// asset name followed by 120.
		string str_title = string.Format("{0} {1}",
		                                 MenuString.getAssetTypeName(itemData.iAssetType),
		                                 itemData.iAssetCount + itemData.iBonusCount);
		
		TextHelper.SetText(mTitleLabel, 
		                   new Vector2(0, 150),
		                   new Vector2(200, 120), 
		                   str_title, 
		                   100, 
		                   "NanumGothic");
		
		Button button_value;
		// Diamond entry 0 is the free ad offer and gets the ad button, other diamond entries get
		// the buy button, and every other shop type, coin and special included, gets the ad
		// button. The coin button is hidden on every path.
		if ( itemData.iShopType == ChargeData.SHOP_DIAMOND )
		{
			if ( itemData.iIndex == 0 )
			{
				button_value = AdButton;				
				TextHelper.SetText(button_value.GetComponentInChildren<Text>(),
					                new Vector2(23, 10), 
					                new Vector2(200,120), 
					                "免费", 
					                80, 
					                "NanumGothic");	
				DiamondButton.gameObject.SetActive(false);
				CoinButton.gameObject.SetActive(false);
			}
			else
			{
				button_value = DiamondButton;
				TextHelper.SetText(button_value.GetComponentInChildren<Text>(),
					                new Vector2(0, 10), 
					                new Vector2(200,120), 
					                "购买", 
					                80, 
					                "NanumGothic");	
				AdButton.gameObject.SetActive(false);
				CoinButton.gameObject.SetActive(false);
			}
		}
		else
		{
			button_value = AdButton;
			TextHelper.SetText(button_value.GetComponentInChildren<Text>(),
				                new Vector2(23, 10), 
			                    new Vector2(200,120),  
				                "免费", 
				                80, 
				                "NanumGothic");	
			DiamondButton.gameObject.SetActive(false);
			CoinButton.gameObject.SetActive(false);
		}
		
		// Activated last, after the other two buttons have been hidden in the chosen branch.
		button_value.gameObject.SetActive(true);		
	}
	
	public void onDiamondButtonClick()
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
		
		if ( mShopCellData != null && mShopCellData.mListener != null)
		{
			// Passes shop type and index rather than the prices, so the listener looks the entry
			// up itself.
			mShopCellData.mListener.onBuyItem(mShopCellData.iShopType, mShopCellData.iIndex);		
		}
	}
	
	public void onCoinButtonClick()
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
		
		if ( mShopCellData != null && mShopCellData.mListener != null)
		{
			// Makes the same purchase call as the diamond button; the listener tells cases apart
			// only by shop type and index.
			mShopCellData.mListener.onBuyItem(mShopCellData.iShopType, mShopCellData.iIndex);		
		}
	}	
	
	public void onAdButtonClick()
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
		
		if ( mShopCellData != null && mShopCellData.mListener != null)
		{
			// Asks the listener to show an ad instead of buying, with the same shop type and
			// index.
			mShopCellData.mListener.onShowAds(mShopCellData.iShopType, mShopCellData.iIndex);		
		}
	}
}
