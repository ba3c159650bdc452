/*
 * Sets the boss charge at a price of 10, paid in the diamond asset type.
 */
using UnityEngine;

public class BossDefine
{
  public const int CHARGE_TYPE      = AssetDefine.TYPE_DIAMOND;
  public const int CHARGE_PRICE     = 10;
}
