/*
 * Fills the static GameStartData from saved global state before a game starts. It resets the
 * defaults, sets mode-specific fields for boss and stage play, and picks a map type. It builds
 * player stats from the player prefab plus item and card bonuses, lists the usable equipped
 * weapons with their bullet counts, copies card data and finally sends a GameStartPacket. Choosing
 * auto play also spends one auto-play use through GlobalData, so each call with is_auto true costs
 * a use.
 */
using UnityEngine;

public class GameStartDataMgr {
	/// <summary>
	/// 게임 시작 데이타 설정.
	///	※ invoke 가 되기 전에 setting.
	/// </summary>
	public static void set( GameDefine.GAMETYPE game_type,	// 게임 타입.
							int area_index,					// 건물 순서.. 튜토리얼 체크인데 사용. (타입 = stage)
							int stage_index,				// 스테이지 순서.. 튜토리얼 체크인데 사용. (타입 = stage)
							bool is_auto ) {				// 오토 모드.
		// 디폴트.
		GameStartData.Init();
		GameStartData.mDebugMode = false;
		GameStartData.mMenuSceneName = "Menu";		// 메뉴씬 이름.

		// 초기화 관련.
		ItemDataUnit itemData = GlobalData.getItemData();
		CardSaveData cardData = GlobalData.getCardData();
		StageSaveData stageData = GlobalData.getStageHandler();

		// 모드별 파라메터 설정.
		if ( game_type == GameDefine.GAMETYPE.BOSS ) {
			// Boss level is one above the last opened area, e.g. last opened area 2 gives boss
			// level 3 and area index 2.
			GameStartData.mBossLevel = stageData.getLastOpenAreaIndex() + 1;	// 보스레벨.
			GameStartData.mBossHp = GlobalData.getBossHandler().getNowHealth();	// 보스에게 남아있던 체력.
			GameStartData.mAreaIndex = stageData.getLastOpenAreaIndex();		// 건물 번호

			// Only sets the tutorial flag here; when the tutorial is finished, the value left by
			// GameStartData.Init stands.
			if ( GlobalData.getTutorialHandler().isTutorialEnd() == false ) {
				GameStartData.mTutorial = true;		// 튜토리얼!
			}

		} else if( game_type == GameDefine.GAMETYPE.STAGE ) {
			GameStartData.mStageLosingStreak = stageData.getStageData( area_index, stage_index ).getLoseCount();	// 연속실패
			GameStartData.mStagePlayCount = stageData.getStageData( area_index, stage_index ).getPlayCount();		// 사용 횟수

			// 1 Stage-1인데 아직 한번도 실행 해보지 않았다면 튜토리얼 실행
			if ( area_index == 0 && stage_index == 0 && GameStartData.mStagePlayCount == 0 ) {
				GameStartData.mTutorial = true;
			} else {
				GameStartData.mTutorial = false;
			}

		}

		GameStartData.mAutoPlay = is_auto;			// 오토!
		if( GameStartData.mAutoPlay ) {
			GlobalData.calAutoPlayCount(-1);	// 사용량 적용.
		}

		// ------
		// 플레이 모드 설정.
		// ------
		GameStartData.mGameType = game_type;

		// 맵타입 설정.
		int nMapType = 0;
		// Map type is in 0 to 3. Stage uses the area index modulo 4, e.g. area 5 gives 1. Survival
		// draws one at random, since Unity's integer Random.Range excludes the upper bound. PVP
		// and every other mode keep 0.
		if ( game_type == GameDefine.GAMETYPE.STAGE ) {
			GameStartData.mAreaIndex = area_index;
			GameStartData.mStageIndex = stage_index;

			nMapType = (area_index % 4);
		} else if( game_type == GameDefine.GAMETYPE.SURVIVAL ) {
			nMapType = Random.Range(0,4);
		} else if( game_type == GameDefine.GAMETYPE.PVP ) {
			nMapType = 0;
		}

		// Base stats come from the PLAYER_1 prefab's Player component at the user's level; the
		// item and card bonuses below are layered on top of them.
		int nPlayerLevel = GlobalData.getLevel();

		// 플레이어.
		GameStartData.mPlayer = new GameStartDataPlayer();
		Player player_com = PrefabManager.GetInstance().GetPlayerPrefab( PrefabManager.PLAYER.PLAYER_1 ).GetComponent<Player>();

		GameStartData.mPlayer.PlayerID 			= PrefabManager.PLAYER.PLAYER_1;
		GameStartData.mPlayer.strName 			= GlobalData.getUserID();
		GameStartData.mPlayer.Attack 			= player_com.GetStat_Attack(nPlayerLevel);
		GameStartData.mPlayer.Defense 			= player_com.GetStat_Defense(nPlayerLevel);
		GameStartData.mPlayer.Stamina 			= player_com.GetStat_Hp(nPlayerLevel);
		GameStartData.mPlayer.Recovery 			= player_com.GetStat_Recovery(nPlayerLevel);
		GameStartData.mPlayer.Resistance 		= player_com.GetStat_Resistance(nPlayerLevel);
		GameStartData.mPlayer.Critical 			= player_com.GetStat_Critial(nPlayerLevel);
		GameStartData.mPlayer.Pierce 			= player_com.GetStat_Pierce(nPlayerLevel);
		GameStartData.mPlayer.PointUp 			= player_com.GetStat_ExpUp(nPlayerLevel);
		GameStartData.mPlayer.ExpUp 			= player_com.GetStat_ScoreUp(nPlayerLevel);

		// Each STAMINA item beyond the first adds 10, e.g. 3 items add 20.
		GameStartData.mPlayer.Stamina += (itemData.get(ItemDefine.ID.STAMINA) - 1) * 10;
		// The card percent is applied after the item bonus, so it scales that too, e.g. stamina
		// 200 with a 15 percent card becomes 230.
		if ( cardData.isUseCardByID(CardDefine.CARD_ID.STAMINA) ) {
			GameStartData.mPlayer.Stamina += GameStartData.mPlayer.Stamina * cardData.getPercent(CardDefine.CARD_ID.STAMINA) / 100.0f;
		}

		GameStartData.mPlayer.Attack += (itemData.get(ItemDefine.ID.STRENGTH) - 1);

		// These cards add their percent value directly to the stat as a flat amount.
		if ( cardData.isUseCardByID(CardDefine.CARD_ID.POISON_TIME) ) {
			GameStartData.mPlayer.Resistance += cardData.getPercent(CardDefine.CARD_ID.POISON_TIME);
		}
		if ( cardData.isUseCardByID(CardDefine.CARD_ID.PENETRATION) ) {
			GameStartData.mPlayer.Pierce += cardData.getPercent(CardDefine.CARD_ID.PENETRATION);
		}
		if ( cardData.isUseCardByID(CardDefine.CARD_ID.DEFENSE) ) {
			GameStartData.mPlayer.Defense += cardData.getPercent(CardDefine.CARD_ID.DEFENSE);
		}

		// Each SCORE item beyond the first adds one point, and the user level adds its full value.
		GameStartData.mPlayer.PointUp += itemData.get(ItemDefine.ID.SCORE) - 1;
		GameStartData.mPlayer.PointUp += GlobalData.getLevel();	// 유저 레벨에 따른 포인트업 증가.

		if ( itemData.get(ItemDefine.ID.EXP) >= 1 ) {
			GameStartData.mPlayer.ExpUp += 100.0f;
		}

		if( itemData.get(ItemDefine.ID.CRITICAL) >= 1 ) {
			GameStartData.mPlayer.Critical *= 2.0f;
		}

		// 아이템 카운트
		if( itemData.get(ItemDefine.ID.BOMB) >= 1 ) {
			// Bomb, bullet and shield counts are capped at 3, and shields are always 0 in
			// COINBONUS mode.
			GameStartData.mPlayer.BombCount = Mathf.Min( 3, itemData.get(ItemDefine.ID.BOMB) );
		} else {
			GameStartData.mPlayer.BombCount = 0;
		}

		if( itemData.get(ItemDefine.ID.BULLET) >= 1 ) {
			GameStartData.mPlayer.BulletCount = Mathf.Min( 3, itemData.get(ItemDefine.ID.BULLET) );
		} else {
			GameStartData.mPlayer.BulletCount = 0;
		}

		if( game_type != GameDefine.GAMETYPE.COINBONUS && itemData.get(ItemDefine.ID.SHIELD) >= 1 ) {
			GameStartData.mPlayer.ShieldCount = Mathf.Min( 3, itemData.get(ItemDefine.ID.SHIELD) );
		} else {
			GameStartData.mPlayer.ShieldCount = 0;
		}

		// 무기.
		WeaponSaveData weaponData = GlobalData.getWeaponHandler();
		int nWeaponCount = weaponData.getEquipWeaponCount();	// 장착한 무기 갯수.
		int nFinalBulletCount = 0;
		float nPlusBulletPercent = 0;
		// The array is sized by the brought-weapon count but filled only by eligible equipped
		// weapons, with nLoopCount as the write position, so unfilled slots stay null.
		GameStartData.mWeapon = new GameStartDataWeapon[ weaponData.getBringWeaponCount() ];
		int nLoopCount = 0;
		
		for( int i = 0; i < nWeaponCount; i++ ) {
			WeaponDataUnit unit = weaponData.getWeaponDataOrder( i );
			
			// A weapon is skipped while it is levelling up, under repair or at zero durability.
			if( !unit.isDoingLevelUp() && !unit.isRepairing() && unit.getDurability() > 0.0f )
			{
				nFinalBulletCount = WeaponDefine.getBulletCount( unit.getID(), unit.getLevel() );
				if( nFinalBulletCount > 0 ) {
					// Reset for each weapon so one weapon's bonus does not carry into the next.
					nPlusBulletPercent = 0.0f;
					if ( itemData.get(ItemDefine.ID.BULLET_COUNT) >= 1 ) {
						nPlusBulletPercent += 10.0f;
					}
					if ( cardData.isUseCardByID(CardDefine.CARD_ID.BULLET_COUNT) ) {
						CardDataUnit card_unit = cardData.getCardDataByCardID(CardDefine.CARD_ID.BULLET_COUNT);
						nPlusBulletPercent += CardDefine.getProbability( card_unit.getCardID(), card_unit.getClassLevel(), card_unit.getLevel() );
					}
					
					if ( nPlusBulletPercent > 0.0f ) {
						// Bonus bullets are truncated to an int, e.g. base 60 with the 10 percent
						// item and a 5 percent card gives 60 + 9 = 69; a base of 0 gets no bonus.
						nFinalBulletCount += (int)((nFinalBulletCount * nPlusBulletPercent) / 100.0f);
					}
				}
				
				GameStartData.mWeapon[ nLoopCount ] = new GameStartDataWeapon( unit.getID(),
				                                                   unit.getDamage(),
				                                                   unit.getFirerate(),
				                                                   unit.getMagazine(),
				                                                   unit.getReload(),
				                                                   nFinalBulletCount,
				                                                   unit.getCritical(),
				                                                   unit.getPierce(),
				                                                   unit.getAccuracyRate(),
				                                                   unit.getMultishot(),
				                                                   unit.getDurability()
				                                                   );
				nLoopCount++;
			}
		}


		// 카드.
		GameStartData.mCard = new GameStartDataCard();
		// The card object is created here and filled by the card save data.
		cardData.setGameStartDataCard( GameStartData.mCard );

		// 로그.
		GameStartPacket packet = new GameStartPacket();
		packet.send( game_type, area_index, stage_index, null );
	}
}
