/*
 * Holds weapon level, state, class and attribute codes, plus the table of twenty weapons in
 * default order. The stat getters find the weapon prefab through PrefabManager and read its Weapon
 * component at a given level, falling back to fixed values when there is no prefab. Repair and
 * level-up costs and durations scale with the weapon's unlock price, which ChargeData gives by
 * default index. End times are offsets from Times.getNowTime.
 */
using UnityEngine;

public class WeaponDefine {
	// 무기 레벨
	public const int MIN_LEVEL 		= 1;
	public const int MAX_LEVEL 		= 9;
	public const int MAX_GUAGE 		= 50;

	public const int STATE_LOCK		= 1;
	public const int STATE_UNLOCK 	= 2;
	public const int STATE_HAVE		= 3;

	public const int INIT 			= 0;
	public const int CHECK 			= 1;
	
	public const int READY 			= 1;
	public const int SHOW 			= 2;

	// 무기 클래스
	public const int CLASS_D = 100;
	public const int CLASS_C = 101;
	public const int CLASS_B = 102;
	public const int CLASS_A = 103;
	public const int CLASS_S = 104;
	public const int CLASS_MAX = 104;

	// 무기 등급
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

	// 무기 속성
	public const int ATTR_DAMAGE	= 1;
	public const int ATTR_MAGAZINE	= 2;
	public const int ATTR_FIRERATE  = 3;
	public const int ATTR_RELOAD	= 4;

	/// <summary>
	/// Reverses getWeaponIDByDefaultIndex with a linear scan over indexes 0..19, so count covers
	/// all 20 entries. NONE or any unlisted id gives -1.
	/// </summary>
	public static int getWeaponIndexByID( PrefabManager.WEAPON weapon_id ) {
		int count = 20;
		for( int i=0; i<count; i++ ) {
			if( getWeaponIDByDefaultIndex(i) == weapon_id ) {
				return i;
			}
		}

		return -1;
	}

	public static PrefabManager.WEAPON getWeaponIDByDefaultIndex( int index ) {
		switch( index ) {
		case 0:		return PrefabManager.WEAPON.K_9;
		case 1:		return PrefabManager.WEAPON.COLT1911;
		case 2:		return PrefabManager.WEAPON.IZH_43;
		case 3:		return PrefabManager.WEAPON.GLOCK18;
		case 4:		return PrefabManager.WEAPON.UZI;
		case 5:		return PrefabManager.WEAPON.FAMAS_F1;
		case 6:		return PrefabManager.WEAPON.MP_5;
		case 7:		return PrefabManager.WEAPON.KSG_15;
		case 8:		return PrefabManager.WEAPON.SCAR_L;
		case 9:		return PrefabManager.WEAPON.REVOLVER;
		case 10:	return PrefabManager.WEAPON.UMP45;
		case 11:	return PrefabManager.WEAPON.SPAS_12;
		case 12:	return PrefabManager.WEAPON.M16;
		case 13:	return PrefabManager.WEAPON.P90;
		case 14:	return PrefabManager.WEAPON.SAWED_OFF_SHOTGUN;
		case 15:	return PrefabManager.WEAPON.M4_SUPER_90;
		case 16:	return PrefabManager.WEAPON.AK47;
		case 17:	return PrefabManager.WEAPON.G36K;
		case 18:	return PrefabManager.WEAPON.RPG_7;
		case 19:	return PrefabManager.WEAPON.M134;
		}
		
		return PrefabManager.WEAPON.NONE;
	}

	/// <summary>
	/// Fetches the prefab twice and truncates the stat to int. Without a prefab it returns 1, as
	/// getMagazine, getFireRate, getReload and getBulletCount also do.
	/// </summary>
	public static int getDamage( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Attack( level ));
		}

		return 1;
	}

	public static int getMagazine( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Magazine( level ));
		}

		return 1;
	}

	/// <summary>
	/// The fire rate figure is the component's cooldown stat.
	/// </summary>
	public static int getFireRate( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Cooldown( level ));
		}
		
		return 1;
	}

	public static int getReload( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Reload( level ));
		}
		
		return 1;
	}

	public static int getBulletCount( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Bullet( level ));
		}
		
		return 1;
	}

	/// <summary>
	/// The float getters also cast the stat to int before returning it, so fractions are dropped.
	/// Without a prefab, critical and pierce give 0, accuracy gives 100 and multishot gives 1.
	/// </summary>
	public static float getCritical( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Critical( level ));
		}
		
		return 0f;
	}

	public static float getPierce( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Pierce( level ));
		}
		
		return 0f;
	}

	public static float getAccuracyRate( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Accuracy( level ));
		}
		
		return 100f;
	}

	public static float getMultishot( PrefabManager.WEAPON weapon_id, int level ) {
		if( PrefabManager.GetInstance().GetWeaponPrefab(weapon_id) != null ) {
			return (int)(PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>().GetStat_Multishot( level ));
		}
		
		return 1f;
	}

	/// <summary>
	/// Maps CLASS_D through CLASS_S (100 to 104) to a letter; any other value, 0 included, gives
	/// null.
	/// </summary>
	public static string getClassLevelString( int class_level ) {
		switch( class_level ) {
		case CLASS_D:	return "D";
		case CLASS_C:	return "C";
		case CLASS_B:	return "B";
		case CLASS_A:	return "A";
		case CLASS_S:	return "S";
		}
		
		return null;
	}

	/// <summary>
	/// The repair rate is the missing share of durability: a durability of 0.25 gives 0.75.
	/// </summary>
	public static float getRepairRate( PrefabManager.WEAPON weapon_id ) {
		WeaponDataUnit weapon = GlobalData.getWeaponHandler().getWeaponDataByID( weapon_id );
		return 1f - weapon.getDurability();
	}
	
	public static int getRepairPriceType( PrefabManager.WEAPON weapon_id ) {
		return RewardDefine.COIN;
	}
	
	/// <summary>
	/// Cost is rate × unlock price × (1 + 0.5 × (level − 1)), so each level above 1 adds half the
	/// base again. For example, rate 0.5, price 1000 and level 3 give 500 + 500 × 0.5 × 2 = 1000.
	/// </summary>
	public static int getRepairPrice( PrefabManager.WEAPON weapon_id, float repair_rate, int weapon_level )  {
		int weapon_index = getWeaponIndexByID( weapon_id );
		int weapon_price = ChargeData.getWeaponUnlock().getPrice( weapon_index );
		return (int)(repair_rate * weapon_price + (repair_rate*weapon_price*0.5f*(weapon_level-1)));
	}

	public static int getRepairFinishPriceType() {
		return RewardDefine.DIAMOND;
	}

	/// <summary>
	/// Charges one diamond per started minute left, at 60000 ms a minute. 90000 left gives 90000 /
	/// 60000 + 1 = 2, and a finish time just past gives 1.
	/// </summary>
	public static int getRepairFinishPrice( long finish_time ) {
		return (int)((finish_time - Times.getNowTime()) / 60000) + 1;
	}

	public static int getLevelUpFinishPriceType() {
		return RewardDefine.DIAMOND;
	}
	
	public static int getLevelUpFinishPrice( long finish_time ) {
		return (int)((finish_time - Times.getNowTime()) / 60000) + 1;
	}

	/// <summary>
	/// The duration is rate × price × level × 0.1 seconds, so rate 0.5, price 1000 and level 3 end
	/// about 150000 ms from now.
	/// </summary>
	public static long getRepairEndTime( PrefabManager.WEAPON weapon_id, float repair_rate, int weapon_level ) {
		int weapon_index = getWeaponIndexByID( weapon_id );
		int weapon_price = ChargeData.getWeaponUnlock().getPrice( weapon_index );
		return Times.getNowTime() + (long)(repair_rate * weapon_price * weapon_level * 0.1f * 1000f);
	}

	/// <summary>
	/// Until the tutorial ends every level-up takes a fixed 180000 ms. After that it takes price ×
	/// level / 5 seconds, so price 1000 at level 2 takes about 400000 ms.
	/// </summary>
	public static int getLevelUpTime( PrefabManager.WEAPON weapon_id, int weapon_level ) {
		if( GlobalData.getTutorialHandler().isTutorialEnd() == false ) {
			return 180000;
		}
		
		int weapon_index = getWeaponIndexByID( weapon_id );
		return (int)(ChargeData.getWeaponUnlock().getPrice( weapon_index ) * weapon_level * 0.2f * 1000f);
	}
	
	/// <summary>
	/// The duration is added to the current time, so the result is in the same units as getNowTime.
	/// </summary>
	public static long getLevelUpEndTime( PrefabManager.WEAPON weapon_id, int weapon_level ) {
		int leveleup_time = getLevelUpTime( weapon_id, weapon_level );
		return Times.getNowTime() + leveleup_time;
	}
}
