/*
 * Defines the integer codes that name each kind of asset a reward or a cost can refer to. They are
 * constants, so they can serve as switch cases and as other constants, as BossDefine does. Each
 * value is distinct, and the codes are grouped in ranges with gaps between them.
 */
using UnityEngine;

public class AssetDefine
{
  public const int TYPE_MONEY       = 1;
	public const int TYPE_DIAMOND     = 2;
	public const int TYPE_COIN        = 3;
  public const int TYPE_ADS         = 4;
  public const int TYPE_GIFTTIME    = 10;
	public const int TYPE_ITEM_GRENADE    = 11;
	public const int TYPE_ITEM_CRITICAL   = 12;
  public const int TYPE_ITEM_BULLETTIME = 13;
  public const int TYPE_ITEM_EXPUP      = 14;
  public const int TYPE_ITEM_SHIELD     = 15;
  public const int TYPE_ITEM_MAGAZINE   = 16;
  public const int TYPE_TICKET      = 17;
  public const int TYPE_PREMIUM_TICKET      = 18;
	public const int TYPE_BOSS_TICKET      = 19;
	public const int TYPE_AUTOPLAY      = 20;
	public const int TYPE_SPECIAL_15      = 21; 
	public const int TYPE_SPECIAL_15_PLUS      = 22; 
	public const int TYPE_SPECIAL_30      = 23;
	public const int TYPE_SPECIAL_30_PLUS      = 24;

	/// <summary>
	/// AttendanceDefine gives out these two item codes as the rewards for days 1 and 5.
	/// </summary>
	public const int TYPE_ITEM_KGS_15 = 50;
	public const int TYPE_ITEM_FAMAS_F1 = 51;

	public const int TYPE_BULLET = 52;

  public const int TYPE_CARD = 101;
}
