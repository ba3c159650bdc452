using UnityEngine;

/// <summary>
/// Item ids start at 1 and array indexes at 0, so id = index + 1 for all MAX_ITEM items.
/// </summary>
public class ItemDefine {
	// 아이템 레벨 MAX
	public const int MAX_HEALTH_LEVEL	= 1000;
	public const int MAX_POWER_LEVEL	= 1000;
	public const int MAX_CRITICAL_LEVEL	= 1000;

	// 강화 단위
	public const int HEALTHLEVEL_UNIT	= 10;
	public const int POWERLEVEL_UNIT	= 1;
	public const int POINTLEVEL_UNIT	= 1;

	// 아이템 ID
	public const int HEALTHLEVEL		= 1;
	public const int POWERLEVEL			= 2;
	public const int POINTLEVEL			= 3;
	public const int BOOMCOUNT			= 4;
	public const int BULLETCOUNT		= 5;
	public const int MAGAZINECOUNT		= 6;
	public const int SHIELDCOUNT		= 7;
	public const int CRITICALCOUNT		= 8;
	public const int EXPUP				= 9;

	// 수량
	public const int MAX_ITEM 			= 9;

	// The same item ids under the names the game start uses.
	public static class ID {
		public const int STAMINA		= HEALTHLEVEL;
		public const int STRENGTH		= POWERLEVEL;
		public const int SCORE			= POINTLEVEL;
		public const int BOMB			= BOOMCOUNT;
		public const int BULLET			= BULLETCOUNT;		// bullet time
		public const int BULLET_COUNT	= MAGAZINECOUNT;	// +10% bullets
		public const int SHIELD			= SHIELDCOUNT;
		public const int CRITICAL		= CRITICALCOUNT;
		public const int EXP			= EXPUP;
	}

	// The counted items as reward types 11..16 give them (RewardSaveData).
	public static class eITEM_INDEX {
		public const int CHAP_1	= BOOMCOUNT;		// reward 11, grenade
		public const int CHAP_2	= BULLETCOUNT;		// reward 13, bullet time
		public const int CHAP_3	= MAGAZINECOUNT;	// reward 16, magazine
		public const int CHAP_4	= SHIELDCOUNT;		// reward 15, shield
		public const int CHAP_5	= CRITICALCOUNT;	// reward 12, critical
		public const int CHAP_6	= EXPUP;			// reward 14, exp up
	}

	/// <summary>
	/// Only health, power and point items carry a level. The others are counted items.
	/// </summary>
	public static bool isLevelItem( int item_id ) {
		if( item_id == HEALTHLEVEL || item_id == POWERLEVEL || item_id == POINTLEVEL ) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// No range check is done here. An id of 0 gives -1.
	/// </summary>
	public static int getItemIndex( int item_id ) {
		return item_id - 1;
	}

	/// <summary>
	/// The inverse of getItemIndex for 0..8. Any other index returns 0, which is not a valid id.
	/// </summary>
	public static int getItemID( int index ) {
		switch( index ) {
		case 0:	return 1;
		case 1:	return 2;
		case 2:	return 3;
		case 3:	return 4;
		case 4:	return 5;
		case 5:	return 6;
		case 6:	return 7;
		case 7:	return 8;
		case 8:	return 9;
		}

		return 0;
	}
}
