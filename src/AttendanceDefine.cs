/*
 * Maps each day of a seven-day attendance cycle to a reward. getRewardType gives the asset code
 * for a day and getRewardCount gives the amount for the same day index, so the two switches must
 * stay aligned.
 */
using UnityEngine;

public class AttendanceDefine
{
  public const int TOTAL_DAYS = 7;
  
  /// <summary>
  /// Day is zero-based, from 0 to 6. Any other day returns 0, which matches no AssetDefine code.
  /// </summary>
  public static int getRewardType(int day, int finish_count)
  {
    switch (day)
    {
    case 0:
      return AssetDefine.TYPE_TICKET;
    case 1:
      return AssetDefine.TYPE_ITEM_KGS_15;
    case 2:
      return AssetDefine.TYPE_DIAMOND;
    case 3:
      return AssetDefine.TYPE_PREMIUM_TICKET;
    case 4:
      return AssetDefine.TYPE_DIAMOND;
    case 5:
      return AssetDefine.TYPE_ITEM_FAMAS_F1;
    case 6:
      return AssetDefine.TYPE_DIAMOND;
    }

    return 0;
  }
  /// <summary>
  /// Read this together with getRewardType for the same day. For example, day 2 yields 250 of
  /// TYPE_DIAMOND, and an out-of-range day yields 0.
  /// </summary>
  public static int getRewardCount(int day, int finish_count)
  {
    switch (day)
    {
    case 0:
      return 5;
    case 1:
      return 1;
    case 2:
      return 250;
    case 3:
      return 5;
    case 4:
      return 300;
    case 5:
      return 1;
    case 6:
      return 450;
    }
    
    return 0;
  }
}
