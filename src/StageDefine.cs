/*
 * Every area has 20 stages regardless of area_index, and the counting helpers add these up into
 * totals and flat indexes. Stage clears pay coins by area, milestone stages pay diamonds, and
 * compareRank orders ranks S > A > B > C > D > RANK_NONE.
 */
using UnityEngine;

public class StageDefine {
	// 맵 타입 구분
	public const int CELLTYPE_STAGE = 1;
	public const int CELLTYPE_REWARD = 2;

	// 에리어별 구분
	public const int AREA_STAGE_COUNT = 20;
	public const int AREA_REWARD_COUNT = 5;

	// 스테이지 컨디션
	public const int CLOSED = -1;
	public const int OPENED = 0;
	public const int RECEIVED = 2;

	// 난이도
	public const int MODE_EASY = 0;
	public const int MODE_HARD = 1;
	public const int MODE_HELL = 2;
	public const int MAX_MODE = 3;

	public static void release() {

	}

	public static void init() {

	}

	public static int getStageCount( int area_index ) {
		return AREA_STAGE_COUNT;
	}

	public static int getTotalStageCount( int area_index ) {
		int total_count = 0;
		for( int i=0; i<=area_index; i++ ) {
			total_count += getStageCount(i);
		}

		return total_count;
	}

	/// <summary>
	/// Flattens an area and stage into one index: (2, 5) gives 20 + 20 + 5 = 45.
	/// </summary>
	public static int getTotalStageIndex( int area_index, int stage_index ) {
		int total_index = 0;
		for( int i=0; i<area_index; i++ ) {
			total_index += getStageCount(i);
		}

		total_index += stage_index;

		return total_index;
	}

	/// <summary>
	/// Returns the first area whose cumulative stage count reaches stage_index, so 20 maps to area
	/// 0 and 21 to area 1. Zero or negative input gives area 0.
	/// </summary>
	public static int getAreaByIndex( int stage_index ) {
		int area = 0;
		int stage_count = 0;
		while(true) {
			stage_count += StageDefine.getStageCount(area);
			if( stage_count >= stage_index ) {
				break;
			}
			
			area++;
		}

		return area;
	}

	public static int getRewardType( int area, int stage_index ) {
		return RewardDefine.COIN;
	}

	/// <summary>
	/// Areas 0 to 4 pay 500, 700, 1000, 1300 and 1500; any later or negative area pays 2000.
	/// </summary>
	public static int getRewardCount( int area, int stage_index ) {
		switch( area ) {
		case 0:
			return 50*10;
		case 1:
			return 70*10;
		case 2:
			return 100*10;
		case 3:
			return 130*10;
		case 4:
			return 150*10;
		}

		return 200*10;
	}

	/// <summary>
	/// Returns 1 when rank1 is higher, -1 when lower and 0 when equal. A rank1 of RANK_NONE or any
	/// unlisted value gives 0 whatever rank2 is.
	/// </summary>
	public static int compareRank( GameResultData.RANK rank1, GameResultData.RANK rank2 ) {
		if( rank1 == rank2 ) {
			return 0;
		}

		switch( rank1 ) {
		case GameResultData.RANK.RANK_S:
			return 1;
		case GameResultData.RANK.RANK_A:
			if( rank2 == GameResultData.RANK.RANK_S ) {
				return -1;
			}

			return 1;
		case GameResultData.RANK.RANK_B:
			if( rank2 == GameResultData.RANK.RANK_S || rank2 == GameResultData.RANK.RANK_A ) {
				return -1;
			}
			
			return 1;
		case GameResultData.RANK.RANK_C:
			if( rank2 == GameResultData.RANK.RANK_D || rank2 == GameResultData.RANK.RANK_NONE ) {
				return 1;
			}
			
			return -1;
		case GameResultData.RANK.RANK_D:
			if( rank2 == GameResultData.RANK.RANK_NONE ) {
				return 1;
			}

			return -1;
		}
		
		return 0;
	}

	public static int getStageRewardID( int area_index, int stage_index ) {
		return RewardDefine.DIAMOND;
	}

	/// <summary>
	/// Only stage indexes 4, 8, 12, 16 and 20 pay, rising from 20 to 40 in steps of 5. Other
	/// indexes give 0, and area_index is ignored.
	/// </summary>
	public static int getStageRewardCount( int area_index, int stage_index ) {
		if( stage_index == 4 ) {
			return 20;
		} else if( stage_index == 8 ) {
			return 25;
		} else if( stage_index == 12 ) {
			return 30;
		} else if( stage_index == 16 ) {
			return 35;
		} else if( stage_index == 20 ) {
			return 40;
		}
		
		return 0;
	}
}
