/*
 * Numbers mission types 1 to 3 and mission ids 1 to 29, and derives each mission's type, reward
 * type and reward amount from its id. An amount passes through three steps: getRewardCount2 gives
 * the base amount, and for achievements it picks a tier by index. getRewardCount_ then scales that
 * base by mission group, and getRewardCount rounds the result down to a multiple of 100. Unknown
 * ids give 0 in every lookup.
 */
using UnityEngine;

public class MissionDefine {
	public const int TYPE_DAILY = 1;
	public const int TYPE_REPEAT = 2;
	public const int TYPE_ACHIEVEMENT = 3;

	public const int ID_DAILY_PLAY_STAGE = 1;
	public const int ID_DAILY_PLAY_SURVIVAL = 2;
	public const int ID_DAILY_BUY_GACHA = 3;
	public const int ID_DAILY_USE_GAMEITEM = 4;
	public const int ID_DAILY_UPGRADE_ITEM = 5;
	public const int ID_DAILY_UPGRADE_WEAPON = 6;

	public const int ID_REPEAT_S_RANK = 7;
	public const int ID_REPEAT_PLAY_STAGE = 8;
	public const int ID_REPEAT_PLAY_SURVIVAL = 9;
	public const int ID_REPEAT_HEADSHOT = 10;
	public const int ID_REPEAT_HANDGUN = 11;
	public const int ID_REPEAT_MACHINEGUN = 12;
	public const int ID_REPEAT_SUBMACHINEGUN = 13;
	public const int ID_REPEAT_SHOTGUN = 14;
	public const int ID_REPEAT_BAZOOKA = 15;
	public const int ID_REPEAT_MINIGUN = 16;
	public const int ID_REPEAT_MAILZOMBIE = 17;
	/// <summary>
	/// Id 18 appears in no switch below, so getTypeByID, getRewardType and getRewardCount all give
	/// 0 for it. isDeleted is the check that singles it out.
	/// </summary>
	public const int ID_DELETE_1 = 18;
	public const int ID_REPEAT_GRENADE = 19;
	public const int ID_REPEAT_BULLETTIME = 20;
	public const int ID_REPEAT_KILL_BOSS = 21;
	public const int ID_REPEAT_ACHIEVEMENT = 22;

	public const int ID_ACHIEVEMENT_ZOMBIE = 23;
	public const int ID_ACHIEVEMENT_HEADSHOT = 24;
	public const int ID_ACHIEVEMENT_HEADSHOT_COMBO = 25;
	public const int ID_ACHIEVEMENT_WEAPON = 26;
	public const int ID_ACHIEVEMENT_CARD = 27;
	public const int ID_ACHIEVEMENT_WEAPON_MAXLEVEL = 28;

	/// <summary>
	/// Numbered after the achievement ids but grouped with the repeat missions by getTypeByID. Its
	/// reward matches ID_REPEAT_S_RANK in form: reward code 19 with a base count of 1 that is never
	/// scaled.
	/// </summary>
	public const int ID_REPEAT_PLAY_STAGE_10 = 29;

	// The same numbers under the names the reward list, weapon timer and rewards use. The reward
	// list's three mission types are daily, repeat ("weekly") and achievement.
	public const int MISSION_DAILY_MISSION_VALUE = TYPE_DAILY;
	public const int MISSION_WEEKLY_MISSION_VALUE = TYPE_REPEAT;
	public const int MISSION_ACHIEVEMENT_VALUE = TYPE_ACHIEVEMENT;
	public const int MISSION_TYPE_REPEAT_VALUE = TYPE_REPEAT;
	public static class MISSION_INDEX {
		public const int MISSION_WEAPONUPGRADE_BUY_VALUE = ID_DAILY_UPGRADE_WEAPON;
		public const int MISSION_WEAPONUPGRADE_LEVEL9_VALUE = ID_ACHIEVEMENT_WEAPON_MAXLEVEL;	// level 9 is WeaponDefine.MAX_LEVEL
	}
	public static class MISSION_RECODE_CODE {
		public const int GET_CARD = ID_ACHIEVEMENT_CARD;
	}

	public static bool isDeleted( int mission_id ) {
		if( mission_id == ID_DELETE_1 ) { return true; }
		return false;
	}

	/// <summary>
	/// Returns 0 for ID_DELETE_1 and for any id outside 1..29. Zero matches none of the TYPE_
	/// codes.
	/// </summary>
	public static int getTypeByID( int id ) {
		switch( id ) {
		case ID_DAILY_PLAY_STAGE:
		case ID_DAILY_PLAY_SURVIVAL:
		case ID_DAILY_BUY_GACHA:
		case ID_DAILY_USE_GAMEITEM:
		case ID_DAILY_UPGRADE_ITEM:
		case ID_DAILY_UPGRADE_WEAPON:
			return TYPE_DAILY;
			
		case ID_REPEAT_S_RANK:
		case ID_REPEAT_PLAY_STAGE:
		case ID_REPEAT_PLAY_SURVIVAL:
		case ID_REPEAT_HEADSHOT:
		case ID_REPEAT_HANDGUN:
		case ID_REPEAT_MACHINEGUN:
		case ID_REPEAT_SUBMACHINEGUN:
		case ID_REPEAT_SHOTGUN:
		case ID_REPEAT_BAZOOKA:
		case ID_REPEAT_MINIGUN:
		case ID_REPEAT_MAILZOMBIE:
		case ID_REPEAT_GRENADE:
		case ID_REPEAT_BULLETTIME:
		case ID_REPEAT_KILL_BOSS:
		case ID_REPEAT_ACHIEVEMENT:
		case ID_REPEAT_PLAY_STAGE_10:
			return TYPE_REPEAT;

		case ID_ACHIEVEMENT_ZOMBIE:
		case ID_ACHIEVEMENT_HEADSHOT:
		case ID_ACHIEVEMENT_HEADSHOT_COMBO:
		case ID_ACHIEVEMENT_WEAPON:
		case ID_ACHIEVEMENT_CARD:
		case ID_ACHIEVEMENT_WEAPON_MAXLEVEL:
			return TYPE_ACHIEVEMENT;
		}

		return 0;
	}

	/// <summary>
	/// Daily stage and survival plays pay diamonds, S-rank repeats pay reward code 17 and ten-stage
	/// repeats pay code 19. Every other live id pays coins, and deleted or unknown ids give 0.
	/// </summary>
	public static int getRewardType( int id ) {
		switch( id ) {
		case ID_DAILY_PLAY_STAGE:
		case ID_DAILY_PLAY_SURVIVAL:
			return RewardDefine.DIAMOND;
			
		case ID_DAILY_BUY_GACHA:
		case ID_DAILY_USE_GAMEITEM:
		case ID_DAILY_UPGRADE_ITEM:
		case ID_DAILY_UPGRADE_WEAPON:
		case ID_REPEAT_PLAY_STAGE:
		case ID_REPEAT_PLAY_SURVIVAL:
		case ID_REPEAT_HEADSHOT:
		case ID_REPEAT_HANDGUN:
		case ID_REPEAT_MACHINEGUN:
		case ID_REPEAT_SUBMACHINEGUN:
		case ID_REPEAT_SHOTGUN:
		case ID_REPEAT_BAZOOKA:
		case ID_REPEAT_MINIGUN:
		case ID_REPEAT_MAILZOMBIE:
		case ID_REPEAT_GRENADE:
		case ID_REPEAT_BULLETTIME:
		case ID_REPEAT_KILL_BOSS:
		case ID_REPEAT_ACHIEVEMENT:
		case ID_ACHIEVEMENT_ZOMBIE:
		case ID_ACHIEVEMENT_HEADSHOT:
		case ID_ACHIEVEMENT_HEADSHOT_COMBO:
		case ID_ACHIEVEMENT_WEAPON:
		case ID_ACHIEVEMENT_CARD:
		case ID_ACHIEVEMENT_WEAPON_MAXLEVEL:
			return RewardDefine.COIN;
			
		case ID_REPEAT_S_RANK:
			return 17;

		case ID_REPEAT_PLAY_STAGE_10:
			return 19;
		}
		
		return 0;
	}

	/// <summary>
	/// This is the public entry point. Above 100 it drops the remainder below 100, so 2150 becomes
	/// 2100. Counts of 100 or less pass unchanged, which keeps small amounts such as the daily 5
	/// diamonds intact.
	/// </summary>
	public static int getRewardCount( int id, int index ) {
		int count = getRewardCount_( id, index );
		if( count > 100 ) {
			count -= count % 100;
		}
		
		return count;
	}

	/// <summary>
	/// Daily missions, ID_REPEAT_S_RANK and ID_REPEAT_PLAY_STAGE_10 keep their base amount.
	/// Achievements are scaled by 0.7 × 10 and the remaining repeat missions by 0.7. Each int cast
	/// truncates toward zero.
	/// </summary>
	private static int getRewardCount_( int id, int index ) {
		int origin_count = MissionDefine.getRewardCount2( id, index );
		switch( id ) {
		case MissionDefine.ID_DAILY_PLAY_STAGE:
		case MissionDefine.ID_DAILY_PLAY_SURVIVAL:
		case MissionDefine.ID_DAILY_BUY_GACHA:
		case MissionDefine.ID_DAILY_USE_GAMEITEM:
		case MissionDefine.ID_DAILY_UPGRADE_ITEM:
		case MissionDefine.ID_DAILY_UPGRADE_WEAPON:
		case MissionDefine.ID_REPEAT_S_RANK:
		case MissionDefine.ID_REPEAT_PLAY_STAGE_10:
			return origin_count;
		}
		
		if( id == MissionDefine.ID_ACHIEVEMENT_ZOMBIE || id == MissionDefine.ID_ACHIEVEMENT_HEADSHOT
		   || id == MissionDefine.ID_ACHIEVEMENT_HEADSHOT_COMBO || id == MissionDefine.ID_ACHIEVEMENT_WEAPON
		   || id == MissionDefine.ID_ACHIEVEMENT_CARD || id == MissionDefine.ID_ACHIEVEMENT_WEAPON_MAXLEVEL ) {
			// Achievement tiers start at 300, so this step nominally gives seven times the tier
			// amount before getRewardCount rounds it.
			return (int)(origin_count * 0.7f * 10);
		}
		
		return (int)(origin_count * 0.7f);
	}

	/// <summary>
	/// For achievements, index picks the tier: zombie and headshot have tiers 0..6, headshot combo
	/// and card 0..9, weapon 0..3 and weapon max level 0..5. An index past the last tier breaks out
	/// of the switch and yields 0, as an unknown id does. All other ids ignore index.
	/// </summary>
	private static int getRewardCount2( int id, int index ) {
		switch( id ) {
		case ID_DAILY_PLAY_STAGE:
			return 5;

		case ID_DAILY_PLAY_SURVIVAL:
			return 5;

		case ID_DAILY_BUY_GACHA:
			return 3*1000;

		case ID_DAILY_USE_GAMEITEM:
			return 3*1000;

		case ID_DAILY_UPGRADE_ITEM:
			return 3*1000;

		case ID_DAILY_UPGRADE_WEAPON:
			return 3*1000;

		case ID_REPEAT_S_RANK:
			return 1;
			
		case ID_REPEAT_PLAY_STAGE:
			return 1000;
			
		case ID_REPEAT_PLAY_SURVIVAL:
			return 1000*2;
			
		case ID_REPEAT_HEADSHOT:
			return 1000*2;
			
		case ID_REPEAT_HANDGUN:
			return 1000*2;
			
		case ID_REPEAT_MACHINEGUN:
			return 1000*2;
			
		case ID_REPEAT_SUBMACHINEGUN:
			return 1000*2;
			
		case ID_REPEAT_SHOTGUN:
			return 1000*2;
		
		case ID_REPEAT_BAZOOKA:
			return 1000*2;
			
		case ID_REPEAT_MINIGUN:
			return 1000*2;
			
		case ID_REPEAT_MAILZOMBIE:
			return 1*3000;

		case ID_REPEAT_GRENADE:
			return 1000*2;

		case ID_REPEAT_BULLETTIME:
			return 1000*2*2;

		case ID_REPEAT_KILL_BOSS:
			return 1000*5;

		case ID_REPEAT_ACHIEVEMENT:
			return 3*1000;

		case ID_ACHIEVEMENT_ZOMBIE:
			switch( index ) {
			case 0:	return 300;
			case 1:	return 600;
			case 2:	return 900;
			case 3:	return 1200;
			case 4:	return 1500;
			case 5:	return 1800;
			case 6:	return 2100;
			}
			break;
			
		case ID_ACHIEVEMENT_HEADSHOT:
			switch( index ) {
			case 0:	return 300;
			case 1:	return 600;
			case 2:	return 900;
			case 3:	return 1200;
			case 4:	return 1500;
			case 5:	return 1800;
			case 6:	return 2100;
			}
			break;
			
		case ID_ACHIEVEMENT_HEADSHOT_COMBO:
			switch( index ) {
			case 0:	return 300;
			case 1:	return 600;
			case 2:	return 900;
			case 3:	return 1200;
			case 4:	return 1500;
			case 5:	return 1800;
			case 6:	return 2100;
			case 7:	return 2400;
			case 8:	return 2700;
			case 9:	return 3000;
			}
			break;
			
		case ID_ACHIEVEMENT_WEAPON:
			switch( index ) {
			case 0:	return 300;
			case 1:	return 600;
			case 2:	return 1200;
			case 3:	return 2400;
			}
			break;

		case ID_ACHIEVEMENT_CARD:
			switch( index ) {
			case 0:	return 300;
			case 1:	return 600;
			case 2:	return 900;
			case 3:	return 1200;
			case 4:	return 1500;
			case 5:	return 1800;
			case 6:	return 2100;
			case 7:	return 2400;
			case 8:	return 2700;
			case 9:	return 3000;
			}
			break;
			
		case ID_ACHIEVEMENT_WEAPON_MAXLEVEL:
			switch( index ) {
			case 0:	return 300;
			case 1:	return 600;
			case 2:	return 1200;
			case 3:	return 2400;
			case 4:	return 3000;
			case 5:	return 6000;
			}
			break;

		case ID_REPEAT_PLAY_STAGE_10:
			return 1;
		}
		
		return 0;
	}
}
