/*
 * Shop type codes 1 to 3: diamond, coin and special shops.
 */
using UnityEngine;

public class ShopDefine {
	public const int SHOPTYPE_DIAMOND = 1;
	public const int SHOPTYPE_COIN = 2;
	public const int SHOPTYPE_SPECIAL = 3;
}
