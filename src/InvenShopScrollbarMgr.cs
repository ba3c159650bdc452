/// <summary>
/// Shop types under the names the buy window uses; the same numbers as ChargeData.SHOP_*.
/// </summary>
public class InvenShopScrollbarMgr
{
	public enum SHOP_TYPE
	{
		ITEM_SHOP = ChargeData.SHOP_DIAMOND,
		COIN_SHOP = ChargeData.SHOP_COIN,
		SPECIAL_SHOP = ChargeData.SHOP_SPECIAL,
	}
}
