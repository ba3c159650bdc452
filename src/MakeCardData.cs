/*
 * Builds new CardDataUnit cards for normal and premium draws and for a given ID. The draw count
 * chooses between a fixed starter pool and a random non-deleted ID, and separately between a fixed
 * class level and a weighted roll. The chosen class level becomes starting experience through
 * CardLevelData.GetTotalExp at level 1.
 */
using UnityEngine;
using System;

//=============================
// カード生成.
//=============================
public class MakeCardData
{
	//=============================
	// ノーマルカード.
	//=============================
	public static CardDataUnit makeNormal( int gacha_count )
	{
		CardDefine.CARD_ID card_id = getNormalCardID( gacha_count );
		int class_level = getNormalClassLevel( gacha_count );
		// The card is built from this experience total, not from the class level directly.
		int exp = CardLevelData.GetTotalExp(class_level, 1);

		CardDataUnit data = new CardDataUnit(card_id,0,exp);

		return data;
	}

	private static CardDefine.CARD_ID getNormalCardID( int gacha_count )
	{
		if( gacha_count == 0 ){
			// On the first draw one of four fixed IDs is picked; Range(0,4) returns 0 to 3.
			switch( UnityEngine.Random.Range(0,4) ){
			case 0: return CardDefine.CARD_ID.ATTENDACE_ITEM_EXP;
			case 1: return CardDefine.CARD_ID.ATTENDACE_ITEM_SHIELD;
			case 2: return CardDefine.CARD_ID.POISON_TIME;
			case 3: return CardDefine.CARD_ID.BOOM_DAMAGE;
			}
		}
		
		return getRandomCardID( CardDefine.CARD_ID.ATTENDANCE_COIN, CardDefine.CARD_ID.LAST );
	}

	public static CardDefine.CARD_ID getRandomCardID( CardDefine.CARD_ID min, CardDefine.CARD_ID max )
	{
		CardDefine.CARD_ID id = CardDefine.CARD_ID.ATTENDANCE_COIN;
		id = (CardDefine.CARD_ID)UnityEngine.Random.Range( (int)min, (int)max );

		while( true ){
			// Unity's int Range excludes max, so LAST itself is never returned; deleted IDs are
			// redrawn until a live one comes up.
			id = (CardDefine.CARD_ID)UnityEngine.Random.Range( (int)min, (int)max );

			if( CardDefine.isDeleted(id) == false ){
				break;
			}
		}

		return id;
	}

	private static int getNormalClassLevel( int gacha_count )
	{
		if( gacha_count == 0 ){
			return 2;
		}

		// Roll 0..999: under 2 gives class 3 (0.2%), 2..11 class 2 (1%), 12..61 class 1 (5%), and
		// the other 93.8% class 0.
		int probability = UnityEngine.Random.Range(0,1000);
		
		if( probability < 2 ){
			return 3;
		}else if( probability < 12 ){
			return 2;
		}else if( probability < 62 ){	
			return 1;
		}
			
		return 0;
	}

	//=============================
	// プレミアムカード.
	//=============================
	public static CardDataUnit makePremium( int gacha_count )
	{
		CardDefine.CARD_ID card_id = getPremiumCardID( gacha_count );
		int class_level = getPremiumClassLevel( gacha_count );
		int exp = CardLevelData.GetTotalExp(class_level, 1);

		CardDataUnit data = new CardDataUnit(card_id,0,exp);

		return data;
	}

	private static CardDefine.CARD_ID getPremiumCardID( int gacha_count )
	{
		if( gacha_count == 0 ){
			// The first premium draw picks one of 13 fixed IDs.
			switch( UnityEngine.Random.Range(0,13) ){
			case 0:  return CardDefine.CARD_ID.BULLETTIME;
			case 1:  return CardDefine.CARD_ID.HANDGUN_RELOAD;
			case 2:  return CardDefine.CARD_ID.MACHINEGUN_RELOAD;
			case 3:  return CardDefine.CARD_ID.SHOTGUN_RELOAD;
			case 4:  return CardDefine.CARD_ID.BAZOOKA_RELOAD;
			case 5:  return CardDefine.CARD_ID.MINIGUN_RELOAD;
			case 6:  return CardDefine.CARD_ID.SUBMACHINEGUN_RELOAD;
			case 7:  return CardDefine.CARD_ID.STAMINA;
			case 8:  return CardDefine.CARD_ID.HEADSHOT_POINT;
			case 9:  return CardDefine.CARD_ID.PENETRATION;
			case 10: return CardDefine.CARD_ID.DEFENSE;
			case 11: return CardDefine.CARD_ID.BULLET_DROP;
			case 12: return CardDefine.CARD_ID.RELOAD;
			}
		}
		
		return getRandomCardID( CardDefine.CARD_ID.ATTENDANCE_COIN, CardDefine.CARD_ID.LAST );
	}

	private static int getPremiumClassLevel( int gacha_count )
	{
		if( gacha_count == 0 ){
			return 3;
		}

		// Roll 0..999: under 2 gives class 4 (0.2%), 2..11 class 3 (1%), 12..111 class 2 (10%),
		// otherwise class 1 (88.8%).
		int probability = UnityEngine.Random.Range(0,1000);

		if( probability < 2 ){
			return 4;
		}else if( probability < 12 ){	
			return 3;
		}else if( probability < 112 ){
			return 2;
		}
			
		return 1;
	}

	//=============================
	// 指定したCardIDのカードを作成.
	//=============================
	public static CardDataUnit make( CardDefine.CARD_ID card_id )
	{
		// Defaults to class level 0, level 1.
		return make( card_id, 0, 1 );
	}

	public static CardDataUnit make( CardDefine.CARD_ID card_id, int class_level, int level )
	{
		int exp = CardLevelData.GetTotalExp(class_level, level);	

		CardDataUnit data = new CardDataUnit(card_id,0,exp);
		
		return data;
	}
};
