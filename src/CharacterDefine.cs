/*
 * Holds numeric codes for character levels, unlock states, classes and body types, and maps the
 * one known character, PLAYER_1, to default index 0, the name "PLAYER_01", class CLASS_C and type
 * TYPE_MAN. Every lookup handles only PLAYER_1, and any other id falls through to -1, null or 0.
 * Zero matches none of the class or type codes.
 */
using UnityEngine;

public class CharacterDefine {
	// 캐릭터 레벨
	public const int MIN_LEVEL = 1;
	public const int MAX_LEVEL = 9;
	public const int MAX_GUAGE = 50;

	public const int STATE_LOCK		= 1;
	public const int STATE_UNLOCK 	= 2;
	public const int STATE_HAVE		= 3;

	public const int INIT 			= 0;
	public const int CHECK 			= 1;

	public const int READY 			= 1;
	public const int SHOW 			= 2;

	/// <summary>
	/// The class codes run from 100 to 104 with the same values and order as WeaponDefine's, so
	/// CLASS_MAX equals CLASS_S.
	/// </summary>
	public const int CLASS_D = 100;
	public const int CLASS_C = 101;
	public const int CLASS_B = 102;
	public const int CLASS_A = 103;
	public const int CLASS_S = 104;
	public const int CLASS_MAX = 104;

	public const int LEVEL_1 = 1;
	public const int LEVEL_2 = 2;
	public const int LEVEL_3 = 3;
	public const int LEVEL_4 = 4;
	public const int LEVEL_5 = 5;
	public const int LEVEL_6 = 6;
	public const int LEVEL_7 = 7;
	public const int LEVEL_8 = 8;
	public const int LEVEL_9 = 9;
	public const int LEVEL_MAX = 9;

	public const int TYPE_MAN = 1;
	public const int TYPE_WOMAN = 2;

	/// <summary>
	/// Scans the default indexes below count with getCharacterIDByDefaultIndex. With count 1 only
	/// index 0 is checked, so PLAYER_1 gives 0 and every other id, NONE included, gives -1.
	/// </summary>
	public static int getCharacterIndexByID( PrefabManager.PLAYER character_id ) {
		int count = 1;
		for( int i = 0 ; i < count ; i++ ) {
			if( getCharacterIDByDefaultIndex(i) == character_id ) {
				return i;
			}
		}
		
		return -1;
	}
	
	public static PrefabManager.PLAYER getCharacterIDByDefaultIndex(int index) {
		switch( index ) {
		case 0:		return PrefabManager.PLAYER.PLAYER_1;
		default:	return PrefabManager.PLAYER.NONE;
		}
	}

	public static string getCharacterName( PrefabManager.PLAYER character_id ) {
		switch( character_id ) {
		case PrefabManager.PLAYER.PLAYER_1:	return "PLAYER_01";
		}
		
		return null;
	}

	public static int getCharacterClass( PrefabManager.PLAYER character_id ) {
		switch( character_id ) {
		case PrefabManager.PLAYER.PLAYER_1:	return CLASS_C;
		}
		
		return 0;
	}

	public static int getType( PrefabManager.PLAYER character_id ) {
		switch( character_id ) {
		case PrefabManager.PLAYER.PLAYER_1:	return TYPE_MAN;
		}
		
		return 0;
	}
}
