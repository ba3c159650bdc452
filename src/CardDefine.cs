/*
 * Holds the fixed rules for cards: class and level limits, the CARD_ID list, and pure lookup
 * functions keyed by card ID or by class and level. A card's position is a class (D to S) plus a
 * level within that class. getNowLevel flattens that pair onto a 1..90 scale, and
 * getClassLevelByTotalLevel with getLevelByTotalLevel split a flattened value back into the pair.
 * getRewardCount and getProbability interpolate a per-card start and end value along that scale.
 * The seven attendance cards get separate handling in getRewardType, getRewardCount,
 * getProbability, isApply and isAttendanceCard, whose case lists name the same seven IDs.
 */
using UnityEngine;


public class CardDefine
{	
	// 카드 등급
	public const int CLASS_D = 0;
	public const int CLASS_C = 1;
	public const int CLASS_B = 2;
	public const int CLASS_A = 3;
	public const int CLASS_S = 4;

    // 카드 등급 인덱스
    public const int CLASS_D_INDEX = 0;
    /// <summary>
    /// These indices have the same values as the class constants above. getClassIndex maps one to
    /// the other and sends unknown classes to the D index.
    /// </summary>
    public const int CLASS_C_INDEX = 1;
    public const int CLASS_B_INDEX = 2;
    public const int CLASS_A_INDEX = 3;
    public const int CLASS_S_INDEX = 4;


	public const int MIN_CLASS = CardDefine.CLASS_D;
	public const int MAX_CLASS = CardDefine.CLASS_S;

	/// <summary>
	/// Per-class level caps. MAX_TOTAL_LEVEL is their sum (5+10+15+20+40 = 90), the top of the
	/// flattened scale used by getNowLevel and by the interpolation in getRewardCount and
	/// getProbability.
	/// </summary>
	public const int MIN_LEVEL = 1;
	public const int MAX_CLASS_D_LEVEL = 5;
	public const int MAX_CLASS_C_LEVEL = 10;
	public const int MAX_CLASS_B_LEVEL = 15;
	public const int MAX_CLASS_A_LEVEL = 20;
	public const int MAX_CLASS_S_LEVEL = 40;

	public const int MAX_TOTAL_LEVEL = 90;

	// 덱 슬롯 갯수
	public const int MIN_CARDDECK_SLOT = 24;
	public const int MAX_CARDDECK_SLOT = 52;

	public const int MAX_CARDBOX_SLOT = 5;
	public const int MIN_CARDBOX_SLOT = 1;

	/// <summary>
	/// Experience per level for each class. CardLevelData keeps the same five values in its own
	/// CARDEXP array, so a change here has to be repeated there.
	/// </summary>
	public const int MAX_EXP_D = 100;
	public const int MAX_EXP_C = 200;
	public const int MAX_EXP_B = 400;
	public const int MAX_EXP_A = 800;
	public const int MAX_EXP_S = 1600;

	public const int STATE_INIT = 0;
	public const int STATE_ATTENDANCE_READY = 1;

	/// <summary>
	/// Explicit values stop at ATTENDANCE_COIN = 1, and every later member takes the next integer,
	/// so inserting a member shifts the value of every member after it. NO_CARD is an alias of NONE
	/// (-1), and none of the lookup methods below has a case for LAST.
	/// </summary>
	public enum CARD_ID
	{
		NONE = -1,
		NO_CARD = NONE,
		// an opened card box with no card in it (LevelUpHandler.isOpenCardBox)
		NORMAL_SLASH = 0,
		ATTENDANCE_COIN = 1,
		POINT,
		BULLETTIME,
		COIN,
		ATTENDANCE_DIAMOND,
		BULLET_COUNT,
		ATTENDACE_ITEM_GRENADE,
		ATTENDACE_ITEM_BULLETTIME,
		ATTENDACE_ITEM_CRITICAL,
		ATTENDACE_ITEM_EXP,
		ATTENDACE_ITEM_SHIELD,
		EXP,
		HANDGUN_RELOAD,
		HANDGUN_POWER,
		HANDGUN_CRITICAL,
		MACHINEGUN_RELOAD,
		MACHINEGUN_POWER,
		MACHINEGUN_CRITICAL,
		SHOTGUN_RELOAD,
		SHOTGUN_POWER,
		SHOTGUN_CRITICAL,
		BAZOOKA_RELOAD,
		BAZOOKA_POWER,
		BAZOOKA_CRITICAL,
		MINIGUN_RELOAD,
		MINIGUN_POWER,
		MINIGUN_CRITICAL,
		SUBMACHINEGUN_RELOAD,
		SUBMACHINEGUN_POWER,
		SUBMACHINEGUN_CRITICAL,
		ATTACK,
		STAMINA,
		POISON_TIME,
		HEADSHOT_POINT,
		HEADSHOT_ATTACK,
		PENETRATION,
		BOOM_DAMAGE,
		DEFENSE,


		TANKZOMBIE_DAMAGE,
		BOSS_DAMAGE,

		BULLET_DROP,

		RELOAD,


		FEMALEZOMBIE_POINT,
		MALEZOMBIE_POINT,
		TANKZOMBIE_POINT,
		ANIMALZOMBIE_POINT,
		
		MALEZOMBIE_DAMAGEUP,
		FEMALEZOMBIE_DAMAGEUP,
		ANIMALZOMBIE_DAMAGEUP,

		LAST
	}

	/// <summary>
	/// Real card IDs span ATTENDANCE_COIN..ANIMALZOMBIE_DAMAGEUP, which leaves out NORMAL_SLASH (0)
	/// and LAST. MAX_ID must be moved if a card is appended before LAST.
	/// </summary>
	public const CARD_ID MIN_ID = CARD_ID.ATTENDANCE_COIN;
	public const CARD_ID MAX_ID = CARD_ID.ANIMALZOMBIE_DAMAGEUP;


	// 장착슬롯갯수
	public const int MAX_SLOT_COUNT = 5;


	// 최소 카드덱수
	public const int MIN_DECK_COUNT = 24;


	/// <summary>
	/// Maps a class value to its one-letter label. Any value outside CLASS_D..CLASS_S yields null,
	/// so callers that display the label must handle that.
	/// </summary>
	public static string getClassLevelString (int class_level)
	{
		switch (class_level) {
		case CLASS_D:
				return "D";
		case CLASS_C:
				return "C";
		case CLASS_B:
				return "B";
		case CLASS_A:
				return "A";
		case CLASS_S:
				return "S";
		}
		
		return null;
	}





	/// <summary>
	/// Gives a nonzero code only for the seven attendance cards and 0 for every other ID, so a
	/// nonzero result coincides with isAttendanceCard returning true.
	/// </summary>
	public static int getRewardType (CARD_ID card_type)
	{
		switch (card_type) {
		case CARD_ID.ATTENDANCE_COIN:
				return 3;
		case CARD_ID.ATTENDANCE_DIAMOND:
				return 2;
		case CARD_ID.ATTENDACE_ITEM_GRENADE:
				return 11;
		case CARD_ID.ATTENDACE_ITEM_CRITICAL:
				return 12;
		case CARD_ID.ATTENDACE_ITEM_BULLETTIME:
				return 13;
		case CARD_ID.ATTENDACE_ITEM_EXP:
				return 14;
		case CARD_ID.ATTENDACE_ITEM_SHIELD:
				return 15;
		}
		
		return 0;
	}

	/// <summary>
	/// Flattens class and level onto one scale by adding the caps of all lower classes: D adds 0, C
	/// adds 5, B 15, A 30, S 50. Class B level 3 gives 15 + 3 = 18, and class S level 40 gives 90,
	/// which is MAX_TOTAL_LEVEL. The level is not range-checked, and an unknown class returns 0.
	/// </summary>
	public static int getNowLevel (int class_level, int level)
	{
		if (class_level == CardDefine.CLASS_D)
			return level;
		else if (class_level == CardDefine.CLASS_C)
			return CardDefine.MAX_CLASS_D_LEVEL + level;
		else if (class_level == CardDefine.CLASS_B)
			return CardDefine.MAX_CLASS_C_LEVEL + CardDefine.MAX_CLASS_D_LEVEL + level;
		else if (class_level == CardDefine.CLASS_A)
			return CardDefine.MAX_CLASS_B_LEVEL + CardDefine.MAX_CLASS_C_LEVEL + CardDefine.MAX_CLASS_D_LEVEL + level;
		else if (class_level == CardDefine.CLASS_S)
			return CardDefine.MAX_CLASS_A_LEVEL + CardDefine.MAX_CLASS_B_LEVEL + CardDefine.MAX_CLASS_C_LEVEL + CardDefine.MAX_CLASS_D_LEVEL + level;
		
		return 0;
	}

	/// <summary>
	/// Unknown classes yield 0 here, whereas getClassIndex falls back to the D index.
	/// </summary>
	public static int getMaxLevel (int class_level)
	{	
		switch (class_level) {
		case CLASS_D:
				return MAX_CLASS_D_LEVEL;
		case CLASS_C:
				return MAX_CLASS_C_LEVEL;
		case CLASS_B:
				return MAX_CLASS_B_LEVEL;
		case CLASS_A:
				return MAX_CLASS_A_LEVEL;
		case CLASS_S:
				return MAX_CLASS_S_LEVEL;
		}
		
		return 0;
	}

	/// <summary>
	/// Unlike getMaxLevel and getClassLevelString, an unknown class yields no sentinel here; it
	/// falls back to CLASS_D_INDEX, so the result is always a usable array index.
	/// </summary>
	public static int getClassIndex (int class_level)
	{
		switch (class_level) {
		case CLASS_D:
				return CLASS_D_INDEX;
		case CLASS_C:
				return CLASS_C_INDEX;
		case CLASS_B:
				return CLASS_B_INDEX;
		case CLASS_A:
				return CLASS_A_INDEX;
		case CLASS_S:
				return CLASS_S_INDEX;
		}
		
		return CLASS_D_INDEX;
	}

	/// <summary>
	/// Inverse of getNowLevel for the class part. The cumulative thresholds are 5, 15, 30 and 50,
	/// so 18 falls in B, and anything above 50, however large, is S. Zero and negative inputs fall
	/// into D.
	/// </summary>
	public static int getClassLevelByTotalLevel (int total_level)
	{
		if (total_level <= MAX_CLASS_D_LEVEL)
			return CLASS_D;
		else if (total_level <= MAX_CLASS_D_LEVEL + MAX_CLASS_C_LEVEL)
			return CLASS_C;
		else if (total_level <= MAX_CLASS_D_LEVEL + MAX_CLASS_C_LEVEL + MAX_CLASS_B_LEVEL)
			return CLASS_B;
		else if (total_level <= MAX_CLASS_D_LEVEL + MAX_CLASS_C_LEVEL + MAX_CLASS_B_LEVEL + MAX_CLASS_A_LEVEL)
			return CLASS_A;

		return CLASS_S;
	}

	/// <summary>
	/// Companion of getClassLevelByTotalLevel that removes the caps of lower classes: 18 returns 18
	/// - 5 - 10 = 3, matching class B level 3. Only the S branch is clamped, to 40, so 95 returns
	/// 40. Inputs of 0 or below are returned unchanged.
	/// </summary>
	public static int getLevelByTotalLevel (int total_level)
	{
		if (total_level <= MAX_CLASS_D_LEVEL)
			return total_level;
		else if (total_level <= MAX_CLASS_D_LEVEL + MAX_CLASS_C_LEVEL)
			return total_level - MAX_CLASS_D_LEVEL;
		else if (total_level <= MAX_CLASS_D_LEVEL + MAX_CLASS_C_LEVEL + MAX_CLASS_B_LEVEL)
			return total_level - MAX_CLASS_D_LEVEL - MAX_CLASS_C_LEVEL;
		else if (total_level <= MAX_CLASS_D_LEVEL + MAX_CLASS_C_LEVEL + MAX_CLASS_B_LEVEL + MAX_CLASS_A_LEVEL)
			return total_level - MAX_CLASS_D_LEVEL - MAX_CLASS_C_LEVEL - MAX_CLASS_B_LEVEL;

		return Mathf.Min(CardDefine.MAX_CLASS_S_LEVEL, total_level - MAX_CLASS_D_LEVEL - MAX_CLASS_C_LEVEL - MAX_CLASS_B_LEVEL - MAX_CLASS_A_LEVEL);
	}

	/// <summary>
	/// Interpolates linearly along the flattened scale: flattened level 1 gives startvalue, 90
	/// gives endvalue, and the result is truncated toward zero. For ATTENDANCE_COIN at class C
	/// level 5, nowlevel is 10 - 1 = 9, and the count is (int)(1000 + 19000 * 9 / 89) =
	/// (int)2921.35 = 2921. Non-attendance cards always get 1.
	/// </summary>
	public static int getRewardCount (CARD_ID card_type, int class_level, int level)
	{
		float startvalue = 0;
		float endvalue = 0;
		// Subtracting 1 makes the lowest level map exactly to startvalue. An unknown class makes
		// getNowLevel return 0, so nowlevel becomes -1 and the result drops below startvalue.
		float nowlevel = CardDefine.getNowLevel (class_level, level) - 1;
		// Both operands are floats, so the division below is not integer division.
		float maxlevel = CardDefine.MAX_TOTAL_LEVEL - 1;			
		switch (card_type) {
		case CARD_ID.ATTENDANCE_COIN:
			startvalue = 1000;
			endvalue = 20000;
				break;
		case CARD_ID.ATTENDANCE_DIAMOND:
			startvalue = 9;
			endvalue = 90;
				break;
		case CARD_ID.ATTENDACE_ITEM_GRENADE:
			startvalue = 1;
			endvalue = 10;
				break;
		case CARD_ID.ATTENDACE_ITEM_BULLETTIME:
			startvalue = 1;
			endvalue = 10;
				break;
		case CARD_ID.ATTENDACE_ITEM_CRITICAL:
			startvalue = 1;
			endvalue = 10;
				break;
		case CARD_ID.ATTENDACE_ITEM_EXP:
			startvalue = 1;
			endvalue = 10;
				break;
		case CARD_ID.ATTENDACE_ITEM_SHIELD:
			startvalue = 1;
			endvalue = 10;
				break;
		default:
				return 1;
		}
		

		return (int)(startvalue + (endvalue - startvalue) * nowlevel / maxlevel);
	}

	/// <summary>
	/// Uses the same interpolation as getRewardCount but returns an unrounded float. For
	/// HANDGUN_POWER it runs from 10 at class D level 1 to 300 at class S level 40. At class B
	/// level 3 (flattened 18) it is 10 + 290 * 17 / 89, about 65.39. Attendance cards return a flat
	/// 100. Nothing clamps the result, so a level past the class cap extrapolates beyond endvalue.
	/// </summary>
	public static float getProbability (CARD_ID card_type, int class_level, int level)
	{
		float startvalue = 0;
		float endvalue = 0;
		
		float nowlevel = CardDefine.getNowLevel (class_level, level) - 1;
		float maxlevel = CardDefine.MAX_TOTAL_LEVEL - 1;
		switch (card_type) {
		case CARD_ID.ATTENDANCE_COIN:
				return 100;
		case CARD_ID.POINT:
				startvalue = 5;
				endvalue = 200;
				break;
		case CARD_ID.BULLETTIME:
				startvalue = 15;
				endvalue = 200;
				break;
		case CARD_ID.COIN:
				startvalue = 10;
				endvalue = 400;
				break;
		case CARD_ID.ATTENDANCE_DIAMOND:
				return 100;
		case CARD_ID.BULLET_COUNT:
				startvalue = 10;
				endvalue = 30;
				break;
		case CARD_ID.ATTENDACE_ITEM_GRENADE:
				return 100;
		case CARD_ID.ATTENDACE_ITEM_BULLETTIME:
				return 100;
		case CARD_ID.ATTENDACE_ITEM_CRITICAL:
				return 100;
		case CARD_ID.ATTENDACE_ITEM_EXP:
				return 100;
		case CARD_ID.ATTENDACE_ITEM_SHIELD:
				return 100;		
		case CARD_ID.EXP:
				startvalue = 5;
				endvalue = 200;
			break;
		case CARD_ID.HANDGUN_RELOAD:
				startvalue = 15;
				endvalue = 80;
				break;
		case CARD_ID.HANDGUN_POWER:
				startvalue = 10;
				endvalue = 300;
				break;
		case CARD_ID.HANDGUN_CRITICAL:
				startvalue = 5;
				endvalue = 60;
				break;
		case CARD_ID.MACHINEGUN_RELOAD:
				startvalue = 15;
				endvalue = 80;
				break;
		case CARD_ID.MACHINEGUN_POWER:
				startvalue = 10;
				endvalue = 300;
				break;
		case CARD_ID.MACHINEGUN_CRITICAL:
				startvalue = 5;
				endvalue = 60;
				break;
		case CARD_ID.SHOTGUN_RELOAD:
				startvalue = 15;
				endvalue = 80;
				break;
		case CARD_ID.SHOTGUN_POWER:
				startvalue = 10;
				endvalue = 300;
				break;
		case CARD_ID.SHOTGUN_CRITICAL:
				startvalue = 5;
				endvalue = 60;
				break;
		case CARD_ID.BAZOOKA_RELOAD:
				startvalue = 15;
				endvalue = 80;
				break;
		case CARD_ID.BAZOOKA_POWER:
				startvalue = 10;
				endvalue = 300;
				break;
		case CARD_ID.BAZOOKA_CRITICAL:
				startvalue = 5;
				endvalue = 60;
				break;
		case CARD_ID.MINIGUN_RELOAD:
				startvalue = 15;
				endvalue = 80;
				break;
		case CARD_ID.MINIGUN_POWER:
				startvalue = 10;
				endvalue = 300;
				break;
		case CARD_ID.MINIGUN_CRITICAL:
				startvalue = 5;
				endvalue = 60;
				break;
		case CARD_ID.SUBMACHINEGUN_RELOAD:
				startvalue = 15;
				endvalue = 80;
				break;
		case CARD_ID.SUBMACHINEGUN_POWER:
				startvalue = 10;
				endvalue = 300;
				break;
		case CARD_ID.SUBMACHINEGUN_CRITICAL:
				startvalue = 5;
				endvalue = 60;
				break;
		case CARD_ID.ATTACK:
				startvalue = 5;
				endvalue = 150;
				break;
		case CARD_ID.STAMINA:
				startvalue = 20;
				endvalue = 200;
				break;
		case CARD_ID.POISON_TIME:
				startvalue = 30;
				endvalue = 90;
				break;
		case CARD_ID.HEADSHOT_POINT:
				startvalue = 15;
				endvalue = 120;
				break;
		case CARD_ID.HEADSHOT_ATTACK:
				startvalue = 7;
				endvalue = 200;
				break;
		case CARD_ID.PENETRATION:
				startvalue = 10;
				endvalue = 70;
				break;
		case CARD_ID.BOOM_DAMAGE:
				startvalue = 50;
				endvalue = 500;
				break;
		case CARD_ID.DEFENSE:
				startvalue = 10;
				endvalue = 50;
				break;
		
		case CARD_ID.TANKZOMBIE_DAMAGE:
				startvalue = 5;
				endvalue = 150;
				break;
		case CARD_ID.BOSS_DAMAGE:
				startvalue = 10;
				endvalue = 300;
				break;
		case CARD_ID.BULLET_DROP:
				startvalue = 10;
				endvalue = 40;
				break;



		case CARD_ID.RELOAD:
				startvalue = 10;
				endvalue = 50;
				break;



		case CARD_ID.FEMALEZOMBIE_POINT:
				startvalue = 8;
				endvalue = 250;
				break;
		case CARD_ID.MALEZOMBIE_POINT:
				startvalue = 8;
				endvalue = 250;
				break;
		case CARD_ID.TANKZOMBIE_POINT:
				startvalue = 8;
				endvalue = 250;
				break;
		case CARD_ID.ANIMALZOMBIE_POINT:
				startvalue = 8;
				endvalue = 250;
				break;
		case CARD_ID.MALEZOMBIE_DAMAGEUP:
				startvalue = 5;
				endvalue = 100;
				break;
		case CARD_ID.FEMALEZOMBIE_DAMAGEUP:
				startvalue = 5;
				endvalue = 100;
				break;
		case CARD_ID.ANIMALZOMBIE_DAMAGEUP:
				startvalue = 5;
				endvalue = 100;
				break;



		}
		
		// IDs without a case, such as NORMAL_SLASH, NONE and LAST, leave both values at 0 and so
		// return 0.
		return startvalue + (endvalue - startvalue) * nowlevel / maxlevel;
	}

	/// <summary>
	/// Attendance cards pass only when StaticTools.isProbability(percent) returns true, and every
	/// other card is applied unconditionally. This case list must stay in step with
	/// isAttendanceCard.
	/// </summary>
	public static bool isApply (CARD_ID card_type, int percent)
	{
		switch (card_type) {

		case CARD_ID.ATTENDANCE_COIN:
		case CARD_ID.ATTENDANCE_DIAMOND:
		case CARD_ID.ATTENDACE_ITEM_GRENADE:
		case CARD_ID.ATTENDACE_ITEM_BULLETTIME:
		case CARD_ID.ATTENDACE_ITEM_CRITICAL:
		case CARD_ID.ATTENDACE_ITEM_EXP:
		case CARD_ID.ATTENDACE_ITEM_SHIELD:
				if (StaticTools.isProbability (percent))
					return true;

				return false;
		}
		
		return true;
	}

	public static bool isAttendanceCard (CARD_ID card_id)
	{
		switch (card_id) {
		case CARD_ID.ATTENDANCE_COIN:
		case CARD_ID.ATTENDANCE_DIAMOND:
		case CARD_ID.ATTENDACE_ITEM_GRENADE:
		case CARD_ID.ATTENDACE_ITEM_BULLETTIME:
		case CARD_ID.ATTENDACE_ITEM_CRITICAL:
		case CARD_ID.ATTENDACE_ITEM_EXP:
		case CARD_ID.ATTENDACE_ITEM_SHIELD:
				return true;
		}
		
		return false;			
	}

	/// <summary>
	/// Returns true for a fixed subset that includes every attendance card and every ID for which
	/// isDeleted is true. The weapon cards, BULLETTIME and the remaining combat stats such as
	/// ATTACK, DEFENSE and BOSS_DAMAGE return false.
	/// </summary>
	public static bool isPossessionEffect (CARD_ID card_id)
	{
		switch (card_id) {

		case CARD_ID.ATTENDANCE_COIN:
		case CARD_ID.POINT:
		case CARD_ID.COIN:
		case CARD_ID.ATTENDANCE_DIAMOND:
		case CARD_ID.BULLET_COUNT:
		case CARD_ID.ATTENDACE_ITEM_GRENADE:
		case CARD_ID.ATTENDACE_ITEM_BULLETTIME:
		case CARD_ID.ATTENDACE_ITEM_CRITICAL:
		case CARD_ID.ATTENDACE_ITEM_EXP:
		case CARD_ID.ATTENDACE_ITEM_SHIELD:
		case CARD_ID.EXP:

			case CARD_ID.TANKZOMBIE_DAMAGE:


			case CARD_ID.FEMALEZOMBIE_POINT:
			case CARD_ID.MALEZOMBIE_POINT:
			case CARD_ID.TANKZOMBIE_POINT:
			case CARD_ID.ANIMALZOMBIE_POINT:
			case CARD_ID.MALEZOMBIE_DAMAGEUP:
			case CARD_ID.FEMALEZOMBIE_DAMAGEUP:
			case CARD_ID.ANIMALZOMBIE_DAMAGEUP:

				return true;
		}
		
		return false;
	}

	/// <summary>
	/// Index 1 to 3 takes the C, A and S level caps and index 4 returns 60. Index 0, negative
	/// indices and anything above 4 return 0.
	/// </summary>
	public static int getCardSocketOpen ( int index)
	{
		switch (index) {
			
		case 1:
				return MAX_CLASS_C_LEVEL;
		case 2:
				return MAX_CLASS_A_LEVEL;
		case 3:
				return MAX_CLASS_S_LEVEL;
		case 4:
				return 60;
		}
		
		return 0;
	}

	/// <summary>
	/// Unlisted IDs such as NORMAL_SLASH, NONE and LAST fall through to ret, which is still null.
	/// Several IDs share one label, so a name alone cannot identify a card.
	/// </summary>
	public static string getCardName (CARD_ID type)
	{
		string ret = null;

		switch (type) {
		case CARD_ID.ATTENDANCE_COIN:
				return "金币";
		case CARD_ID.POINT:
				return "分数";	
		case CARD_ID.BULLETTIME:
				return "子弹时间";	
		case CARD_ID.COIN:
				return "金币奖励";
		case CARD_ID.ATTENDANCE_DIAMOND:
				return "钻石";
		case CARD_ID.BULLET_COUNT:
				return "子弹数量";
		case CARD_ID.ATTENDACE_ITEM_GRENADE:
				return "炸弹";
		case CARD_ID.ATTENDACE_ITEM_BULLETTIME:
				return "子弹";
		case CARD_ID.ATTENDACE_ITEM_CRITICAL:
				return "暴击";
		case CARD_ID.ATTENDACE_ITEM_EXP:
				return "经验";
		case CARD_ID.ATTENDACE_ITEM_SHIELD:
				return "护盾";		
		case CARD_ID.EXP:
				return "经验";
		case CARD_ID.HANDGUN_RELOAD:
				return "装填";
		case CARD_ID.HANDGUN_POWER:
				return "力量";
		case CARD_ID.HANDGUN_CRITICAL:
				return "暴击";
		case CARD_ID.MACHINEGUN_RELOAD:
				return "装填";
		case CARD_ID.MACHINEGUN_POWER:
				return "力量";
		case CARD_ID.MACHINEGUN_CRITICAL:
				return "暴击";	
		case CARD_ID.SHOTGUN_RELOAD:
				return "装填";	
		case CARD_ID.SHOTGUN_POWER:
				return "力量";	
		case CARD_ID.SHOTGUN_CRITICAL:
				return "暴击";	
		case CARD_ID.BAZOOKA_RELOAD:
				return "装填";	
		case CARD_ID.BAZOOKA_POWER:
				return "力量";	
		case CARD_ID.BAZOOKA_CRITICAL:
				return "暴击";	
		case CARD_ID.MINIGUN_RELOAD:
				return "装填";	
		case CARD_ID.MINIGUN_POWER:
				return "力量";	
		case CARD_ID.MINIGUN_CRITICAL:
				return "暴击";	
		case CARD_ID.SUBMACHINEGUN_RELOAD:
				return "装填";	
		case CARD_ID.SUBMACHINEGUN_POWER:
				return "力量";	
		case CARD_ID.SUBMACHINEGUN_CRITICAL:
				return "暴击";	
		case CARD_ID.ATTACK:
				return "攻击";
		case CARD_ID.STAMINA:
				return "耐力";
		case CARD_ID.POISON_TIME:
				return "手枪";
		case CARD_ID.HEADSHOT_POINT:
				return "分数";
		case CARD_ID.HEADSHOT_ATTACK:
				return "攻击";
		case CARD_ID.PENETRATION:
				return "穿透";
		case CARD_ID.BOOM_DAMAGE:
				return "炸弹";
		case CARD_ID.DEFENSE:
				return "防守";			
		case CARD_ID.TANKZOMBIE_DAMAGE:
				return "僵尸伤害";
		case CARD_ID.BOSS_DAMAGE:
				return "BOSS伤害";
		case CARD_ID.BULLET_DROP:
				return "子弹落下";
		case CARD_ID.RELOAD:
				return "装填";
		case CARD_ID.FEMALEZOMBIE_POINT:
				return "僵尸分数";
		case CARD_ID.MALEZOMBIE_POINT:
				return "僵尸分数";
		case CARD_ID.TANKZOMBIE_POINT:
				return "僵尸分数";
		case CARD_ID.ANIMALZOMBIE_POINT:
				return "僵尸分数";
		case CARD_ID.MALEZOMBIE_DAMAGEUP:
				return "僵尸伤害";
		case CARD_ID.FEMALEZOMBIE_DAMAGEUP:
				return "僵尸伤害";
		case CARD_ID.ANIMALZOMBIE_DAMAGEUP:
				return "僵尸伤害";
		}
		
		return ret;
	}

	/// <summary>
	/// Returns true for eight IDs: TANKZOMBIE_DAMAGE and the zombie point and damage-up cards. Each
	/// of them also returns true from isPossessionEffect and still has entries in getProbability
	/// and getCardName.
	/// </summary>
	public static bool isDeleted (CARD_ID card_id)
	{		
		switch (card_id) {

		case CARD_ID.TANKZOMBIE_DAMAGE:    

		case CARD_ID.FEMALEZOMBIE_POINT:
		case CARD_ID.MALEZOMBIE_POINT:
		case CARD_ID.TANKZOMBIE_POINT:
		case CARD_ID.ANIMALZOMBIE_POINT:
		case CARD_ID.MALEZOMBIE_DAMAGEUP:
		case CARD_ID.FEMALEZOMBIE_DAMAGEUP:
		case CARD_ID.ANIMALZOMBIE_DAMAGEUP:

				return true;
		}

		return false;
	}

}
