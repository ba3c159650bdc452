/*
 * Fills a scrolling table of shop cells for one shop type. init stores the window that becomes
 * every cell's listener and must run before LoadData. LoadData reads entries from ChargeData into
 * tableData, resets the scroll and asks the base controller to rebuild. The overrides give every
 * row the same size and pick either the special template or the standard one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class ShopScrollViewMgr : TableViewController<ShopCellData>
{
	[SerializeField]
	GameObject ShopCell;
	
	[SerializeField]
	GameObject SpecialCell;

	float CellWidth = 0;
	float CellHeight = 0;
	ShopWindowMgr mShopWindowMgr;
	int iShopType;

	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Start()
	{
		base.Start();

		// Hides the template cells placed in the scene.
		ShopCell.SetActive(false);
		SpecialCell.SetActive(false);
	}

	public void init(ShopWindowMgr window)
	{
		mShopWindowMgr = window;
	}

	public void LoadData(int shop_type)
	{
		Log.Print("LoadData()");
		
		iShopType = shop_type;
		// Both sizes come from the standard template, so special cells also use its dimensions.
		CellWidth = ShopCell.GetComponent<ShopCellMgr>().CELL_WIDTH;
		CellHeight = ShopCell.GetComponent<ShopCellMgr>().CELL_HEIGHT;
		
		tableData = new List<ShopCellData>();
		
		// The diamond and coin shops each show only entry 0, the special shop shows all getCount
		// entries, and any other type leaves the table empty.
		if (iShopType == ChargeData.SHOP_DIAMOND)
		{
			int i, price_type, price, asset_type, asset_count, bonus_count;
			
			i = 0;
			asset_type = 2;
			price_type = ChargeData.getDiamondShop().getPriceType(i);
			price = ChargeData.getDiamondShop().getPrice(i);
			asset_count = ChargeData.getDiamondShop().getOriginalCount(i);
			bonus_count = ChargeData.getDiamondShop().getBonusCount(i);
			
			// The window is passed as the ShopCellListener, so it is null here if init has not
			// run.
			ShopCellData mData = new ShopCellData(
				i,
				iShopType,
				price_type,
				price,
				asset_type,
				asset_count,
				bonus_count,
				mShopWindowMgr);
			
			tableData.Add(mData);
		}
		else if (iShopType == ChargeData.SHOP_COIN)
		{
			int i, price_type, price, asset_type, asset_count, bonus_count;
			
			i = 0;
			asset_type = 3;
			price_type = ChargeData.getCoinShop().getPriceType(i);
			price = ChargeData.getCoinShop().getPrice(i);
			asset_count = ChargeData.getCoinShop().getOriginalCount(i);
			bonus_count = ChargeData.getCoinShop().getBonusCount(i);
			
			ShopCellData mData = new ShopCellData(
				i,
				iShopType,
				price_type,
				price,
				asset_type,
				asset_count,
				bonus_count,
				mShopWindowMgr);
			
			tableData.Add(mData);
		}
		else if (iShopType == ChargeData.SHOP_SPECIAL)
		{
			int num, price_type, price, asset_type, asset_count, bonus_count;
			
			num = ChargeData.getSpecialShop().getCount();
			
			asset_type = 21;
			for (int i=0; i<num; ++i)
			{
				price_type = ChargeData.getSpecialShop().getPriceType(i);
				price = ChargeData.getSpecialShop().getPrice(i);
				asset_count = ChargeData.getSpecialShop().getOriginalCount(i);
				bonus_count = ChargeData.getSpecialShop().getBonusCount(i);
				
				ShopCellData mData = new ShopCellData(
					i,
					iShopType,
					price_type,
					price,
					asset_type,
					asset_count,
					bonus_count,
					mShopWindowMgr);
				
				tableData.Add(mData);
			}
		}
		
		// Scrolling returns to the top before the rows are rebuilt.
		setScrollPos(0);
		UpdateContents();
	}
	
	public void reLoadData(int shop_type)
	{
		// Destroys the cells built for the previous type before LoadData creates the new list.
		destoryAllCells();	
		tableData.Clear();
		LoadData(shop_type);
	}
	
	protected override float CellWidthAtIndex(int index)
	{
		return CellWidth;
	}
	
	protected override float CellHeightAtIndex(int index)
	{
		return CellHeight;
	}
	
	protected override GameObject getCellObject(int index)
	{
		// The choice depends only on the current shop type, so all rows of one load share one
		// template.
		if ( iShopType == ChargeData.SHOP_SPECIAL )
		{
			return SpecialCell;
		}
		else
		{
			return ShopCell;
			}
	}
}
