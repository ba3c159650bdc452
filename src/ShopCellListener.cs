/// <summary>
/// Told when a shop cell is bought or its ad is asked for.
/// </summary>
public interface ShopCellListener {
	void onBuyItem(int shop_type, int index);
	void onShowAds(int shop_type, int index);
}
