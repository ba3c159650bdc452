/*
 * Maps game ids to Resources sprite-sheet paths and to sprite names inside those sheets, giving
 * the path and name pair that SpriteSheetManager.GetSpriteByName takes. The ids cover card class
 * levels, card ids, present and asset class ids, ranks, mission types, weapons and social icons. A
 * path names a sheet loaded with Resources.LoadAll and a name picks one sprite in it, so each Path
 * method must agree with its Name method. The Load and Remove methods fill and empty
 * SpriteSheetManager's per-path cache, and a lookup finds nothing until its path has been loaded.
 * Ids a method does not list give null.
 */
using UnityEngine;

public class SpriteMgr : MonoBehaviour {

	// The stage reward window's icon: stage rewards are diamonds (StageDefine.getStageRewardID).
	public enum SPRITE { SPR_REWARD_BACKSTAGE_WINDOW_ATLAS = GotchaPresentData.CLASS_ID_DIA }

	//	카드 클래스
	public static string getCardClassPath(int class_level) {

		//	카드 클래스는 1종류 입니다.
		return "Sprites/cards/cardclass";
	}

	//	카드 프레임
	public static string getCardFramePath(int class_level) {
		// Levels 2 to 4 take frames and backs from the cards1 sheet and lower levels from cards2.
		// This split must match getCardFrameName and getCardBackName, which return cards1 names
		// only for levels 4, 3 and 2.
		if (class_level >= 2) {
			return "Sprites/cards/cards1";
		} else {
			return "Sprites/cards/cards2";
		}
	}

	public static string getCardContentPath(CardDefine.CARD_ID card_id) {
		// From cards3 on, each content sheet holds six cards. Id 2 gives cards3, id 8 gives (8 -
		// 2) / 6 = 1 and so cards4, and id 50 gives cards11. Ids 0 and 1 share cards2 with the
		// low-level frames, and ids above 50 return null.
		if ((int)card_id <= 1) {
			return "Sprites/cards/cards2";
		} else if ((int)card_id <= 50) {
			//	막 만든 계산 이므로 틀릴 수 있음.
			return "Sprites/cards/cards" + (3 + (((int)card_id - 2) / 6));
		}

		return null;
	}

	//	카드 클래스 -> 이미지 파일명
	public static string getCardClassName(int class_level) {
		
		// The sprite index runs opposite to the level, so level 4 is cardclass_0 and level 0 is
		// cardclass_4. Any other level keeps the default 0 and so shows the level 4 sprite.
		int id = 0;
		switch (class_level) {
		case 4: id = 0; break;
		case 3: id = 1; break;
			case 2: id = 2; break;
			case 1: id = 3; break;
			case 0: id = 4; break;
		}
		return "cardclass_" + id;
	}

	//	카드 뒷면 이미지 파일명
	public static string getCardBackName(int class_level) {
		// Backs use the odd indices in each sheet and frames the even ones: level 4 is cards1_1
		// here and cards1_0 in getCardFrameName. Levels outside 0 to 4 give null.
		switch (class_level) {
			case 4: return "cards1_1";
			case 3: return "cards1_3";
			case 2: return "cards1_5"; 
			case 1: return "cards2_1";
			case 0: return "cards2_3";
		}

		return null;
	}

	//	카드 전면 이미지 파일명
	public static string getCardFrameName(int class_level) {
		switch (class_level) {
			case 4: return "cards1_0";
			case 3: return "cards1_2";
			case 2: return "cards1_4"; 
			case 1: return "cards2_0";
			case 0: return "cards2_2";
		}

		return null;
	}

	/// <summary>
	/// Must stay in step with getCardContentPath. Ids 0 and 1 become cards2_4 and cards2_5, after
	/// the four frame and back sprites in cards2. Id 14 becomes cards5_0.
	/// </summary>
	public static string getCardContentName(CardDefine.CARD_ID card_id) {
		if ((int)card_id <= 1) {
			return "cards2_" + ((int)card_id + 4);
		} else if ((int)card_id <= 50) {
			// Id 9 gives (9 - 2) / 6 = 1 and (9 - 2) % 6 = 1, so it becomes sprite cards4_1 in
			// sheet cards4.
			return "cards" + (3 + (((int)card_id - 2) / 6)) + "_" + (((int)card_id - 2) % 6);
		}
		
		return null;
	}

	//	파티 카드 리워드 이미지
	public static string getPresentCardPath (int present_class_id) {
		// Diamonds and coins sit in their own asset sheets, not the shared present-card sheet.
		// Their path therefore comes from getAssetPath, which returns Sprites/asset/ followed by
		// getAssetName.
		if (present_class_id == GotchaPresentData.CLASS_ID_DIA || present_class_id == GotchaPresentData.CLASS_ID_COIN) {
			return getAssetPath(present_class_id);
		}

		return "Sprites/presentcards/presentcard";
	}

	//	파티 카드 리워드 이미지 파일명
	public static string getPresentCardName (int present_class_id) {
		switch (present_class_id) {
		case GotchaPresentData.CLASS_ID_DIA:
		case GotchaPresentData.CLASS_ID_COIN:
			// The two methods call each other, but the calls end. This method hands getAssetName
			// only diamonds and coins, which getAssetName answers directly. getAssetName calls
			// back here only for weapon, equipment card and card ids, which this switch answers
			// directly.
			return getAssetName(present_class_id);
		case GotchaPresentData.CLASS_ID_PRESENT1:
			return "presentcard_1";
		case GotchaPresentData.CLASS_ID_PRESENT2:
			return "presentcard_2";
		case 52:
			return "presentcard_3";
		case GotchaPresentData.CLASS_ID_WEAPON:
			return "presentcard_4";
		case GotchaPresentData.CLASS_ID_CARD:
			return "presentcard_5";
		case GotchaPresentData.CLASS_ID_EQUIPMENT_CARD:
			return "presentcard_6";
		}

		return null;
	}

	public static void RemovePresentCardSprietes () {
		// Passing 0 yields the shared presentcard sheet path only while 0 is neither CLASS_ID_DIA
		// nor CLASS_ID_COIN. The diamond and coin sheets stay loaded.
		SpriteSheetManager.RemoveSpriteByPath(getPresentCardPath(0));
	}

	//	미션의 마크 이미지 경로
	public static string getMissionMarkPath () { 
		return "Sprites/mission/mark";
	}

	//	미션의 마크 이미지 파일명
	public static string getMissionMarkName (int type) {
		// Types 1 to 3 map to mark_0 to mark_2, and any other type gives null.
		if (type == 1) {
			return "mark_0";
		} else if (type == 2) {
			return "mark_1";
		} else if (type == 3) {
			return "mark_2";
		}

		return null;
	}

	//	경로
	public static string getAssetPath (int type) {
		switch (type) {
		case GotchaPresentData.CLASS_ID_COIN:
		case GotchaPresentData.CLASS_ID_DIA:
		case GotchaPresentData.CLASS_ID_TICKET:
		case GotchaPresentData.CLASS_ID_AD:
		case GotchaPresentData.CLASS_ID_MAGAZINE:
		case GotchaPresentData.CLASS_ID_EXP_UP:
		case GotchaPresentData.CLASS_ID_CRITICAL_UP:
		case GotchaPresentData.CLASS_ID_SHIELD:
			return "Sprites/asset/" + getAssetName(type);
		case GotchaPresentData.CLASS_ID_WEAPON:
		case GotchaPresentData.CLASS_ID_EQUIPMENT_CARD:
		case GotchaPresentData.CLASS_ID_CARD:
			// These three ids are not diamonds or coins, so getPresentCardPath returns the shared
			// presentcard sheet here without calling back into this method.
			return getPresentCardPath(type);
		case GotchaPresentData.CLASS_ID_PRESENT1:
		case GotchaPresentData.CLASS_ID_PRESENT2:
			return "Sprites/presentcards/presentcard";
		}

		return null;
	}

	//	이미지 파일명
	public static string getAssetName (int type) {
		switch (type) {
		case GotchaPresentData.CLASS_ID_DIA:
			return "diamond";
		case GotchaPresentData.CLASS_ID_COIN:
			return "coin";
		case GotchaPresentData.CLASS_ID_TICKET:
			return "auto_ticket";
		case GotchaPresentData.CLASS_ID_AD:
			return "ad";
		case GotchaPresentData.CLASS_ID_WEAPON:
		case GotchaPresentData.CLASS_ID_EQUIPMENT_CARD:
		case GotchaPresentData.CLASS_ID_CARD:
			return getPresentCardName(type);
		case GotchaPresentData.CLASS_ID_PRESENT1:
			return "presentcard_1";
		case GotchaPresentData.CLASS_ID_PRESENT2:
			return "presentcard_2";
		case GotchaPresentData.CLASS_ID_MAGAZINE:
			return "item_magazine";
		case GotchaPresentData.CLASS_ID_EXP_UP:
			return "item_expup";
		case GotchaPresentData.CLASS_ID_CRITICAL_UP:
			return "item_critical";
		case GotchaPresentData.CLASS_ID_SHIELD:
			return "item_shield";
		}
		
		return null;
	}

	//	이미지 파일 로드
	public static void LoadAssetSprites () {
		// The weapon, equipment card, card and both present ids all resolve to the same
		// presentcard sheet, so that path is loaded five times. SpriteSheetManager.Load reads the
		// sheet again each time but keeps the first sprite stored under each name.
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_COIN));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_DIA));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_TICKET));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_WEAPON));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_EQUIPMENT_CARD));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_CARD));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_AD));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_PRESENT1));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_PRESENT2));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_MAGAZINE));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_EXP_UP));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_CRITICAL_UP));
		SpriteSheetManager.Load(getAssetPath(GotchaPresentData.CLASS_ID_SHIELD));
	}

	//	이미지 파일 삭제
	public static void RemoveAssetSprietes () {
		// The shared presentcard path is removed at its weapon entry, and the four later removals
		// of that path find no entry and do nothing. The weapon entry also drops the sheet that
		// RemovePresentCardSprietes targets.
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_COIN));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_DIA));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_TICKET));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_WEAPON));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_EQUIPMENT_CARD));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_CARD));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_AD));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_PRESENT1));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_PRESENT2));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_MAGAZINE));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_EXP_UP));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_CRITICAL_UP));
		SpriteSheetManager.RemoveSpriteByPath(getAssetPath(GotchaPresentData.CLASS_ID_SHIELD));
	}

	//	경로
	public static string getRankPath (GameResultData.RANK rank) {
		// Each rank is its own sheet named after its sprite. A rank missing from the switch gives
		// a null name, and the concatenation then yields the bare Sprites/rank/ folder.
		return "Sprites/rank/" + getRankName (rank);
	}

	//	이미지 파일명
	public static string getRankName (GameResultData.RANK rank) {
		switch (rank) {
		case GameResultData.RANK.RANK_S:
			return "small_rank_s";
		case GameResultData.RANK.RANK_A:
			return "small_rank_a";
		case GameResultData.RANK.RANK_B:
			return "small_rank_b";
		case GameResultData.RANK.RANK_C:
			return "small_rank_c";
		case GameResultData.RANK.RANK_D:
			return "small_rank_d";
		}

		return null;
	}

	//	이미지 파일 로드
	public static void LoadRankSprites () {
		SpriteSheetManager.Load(getRankPath(GameResultData.RANK.RANK_S));
		SpriteSheetManager.Load(getRankPath(GameResultData.RANK.RANK_A));
		SpriteSheetManager.Load(getRankPath(GameResultData.RANK.RANK_B));
		SpriteSheetManager.Load(getRankPath(GameResultData.RANK.RANK_C));
		SpriteSheetManager.Load(getRankPath(GameResultData.RANK.RANK_D));
	}

	//	이미지 파일 삭제
	public static void RemoveRankSprietes () {
		SpriteSheetManager.RemoveSpriteByPath(getRankPath(GameResultData.RANK.RANK_S));
		SpriteSheetManager.RemoveSpriteByPath(getRankPath(GameResultData.RANK.RANK_A));
		SpriteSheetManager.RemoveSpriteByPath(getRankPath(GameResultData.RANK.RANK_B));
		SpriteSheetManager.RemoveSpriteByPath(getRankPath(GameResultData.RANK.RANK_C));
		SpriteSheetManager.RemoveSpriteByPath(getRankPath(GameResultData.RANK.RANK_D));
	}

	//	파일 이름
	public static string getWeaponSpriteName (PrefabManager.WEAPON weapon_id) {
		// Returned names must match the resource names exactly. Most follow the enum spelling, but
		// SAWED_OFF_SHOTGUN maps to Sawed_off_shotgun and IZH_43 to IZH-43.
		switch (weapon_id) {
		case PrefabManager.WEAPON.COLT1911: 			return "COLT1911";
		case PrefabManager.WEAPON.M16:					return "M16";
		case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN:	return "Sawed_off_shotgun";
		case PrefabManager.WEAPON.M134:					return "M134";
		case PrefabManager.WEAPON.RPG_7:				return "RPG_7";
		case PrefabManager.WEAPON.AK47:					return "AK47";
		case PrefabManager.WEAPON.M4_SUPER_90:			return "M4_SUPER_90";
		case PrefabManager.WEAPON.P90:					return "P90";
		case PrefabManager.WEAPON.REVOLVER:				return "REVOLVER";
		case PrefabManager.WEAPON.UZI:					return "UZI";
		case PrefabManager.WEAPON.K_9:					return "K_9";
		case PrefabManager.WEAPON.IZH_43:				return "IZH-43";
		case PrefabManager.WEAPON.FAMAS_F1:				return "FAMAS_F1";
		case PrefabManager.WEAPON.MP_5:					return "MP_5";
		case PrefabManager.WEAPON.G36K:					return "G36K";
		case PrefabManager.WEAPON.GLOCK18:				return "GLOCK18";
		case PrefabManager.WEAPON.SPAS_12:				return "SPAS_12";
		case PrefabManager.WEAPON.SCAR_L:				return "SCAR_L";
		case PrefabManager.WEAPON.UMP45:				return "UMP45";
		case PrefabManager.WEAPON.KSG_15:				return "KSG_15";
		default:
			break;
		}

		return null;
	}

	//	무기 이미지 경로
	public static string getWeaponSpritePath (PrefabManager.WEAPON weapon_id) {
		// An unlisted weapon gives a null name, which the concatenation turns into the bare
		// Sprites/gun/ folder path.
		return "Sprites/gun/" + getWeaponSpriteName(weapon_id);
	}

	/// <summary>
	/// Each social icon is a separate sheet whose path ends with the name used to look up its
	/// sprite. LoadSocialSprites and RemoveSocialSprietes therefore act on these two paths.
	/// </summary>
	public static string getLeaderboardButtonPath () {
		return "Sprites/google/" + getLeaderboardButtonName();
	}

	public static string getLeaderboardButtonName () {
		return "icon_leaderboard";
	}

	public static string getAchievementButtonPath () {
		return "Sprites/google/"  + getAchievementButtonName();
	}

	public static string getAchievementButtonName () {
		return "icon_achievement";
	}

	public static void LoadSocialSprites () {
		SpriteSheetManager.Load(getAchievementButtonPath());
		SpriteSheetManager.Load(getLeaderboardButtonPath());
	}

	public static void RemoveSocialSprietes () {
		SpriteSheetManager.RemoveSpriteByPath(getAchievementButtonPath());
		SpriteSheetManager.RemoveSpriteByPath(getLeaderboardButtonPath());
	}

}
