/*
 * Scene-wide registry of inspector-assigned prefab arrays, one per category, each looked up by
 * casting a category enum to an index. Inspector array order must match enum order, and each
 * enum's LAST is the expected entry count. NONE is -1, so passing it to a getter indexes out of
 * range and throws.
 */
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
	[SerializeField] private GameObject[] mPlayerPrefabList;
	[SerializeField] private GameObject[] mEnemyPrefabList;
	[SerializeField] private GameObject[] mWeaponPrefabList;
	[SerializeField] private GameObject[] mEffectPrefabList;
	[SerializeField] private GameObject[] mUIPrefabList;
	[SerializeField] private GameObject[] mWeaponIconPrefabList;
	[SerializeField] private GameObject[] mPropPrefabList;
	[SerializeField] private GameObject[] mStagePrefabList;
	
	/// <summary>
	/// Set in Awake; the last PrefabManager to wake is the one returned.
	/// </summary>
	private static PrefabManager sPM;    

	public enum PLAYER
	{
		// Player
		NONE = -1,
		PLAYER_1,

		// Count
		LAST,

		/// <summary>
		/// Aliases follow LAST so they don't shift it; CHARACTER shares index 0 with PLAYER_1.
		/// </summary>
		CHARACTER = PLAYER_1,
	}

	public enum ENEMY
	{
		// Normal
		NONE = -1,
		ZOMBIE_ACIDER,
		ZOMBIE_FAST_RUNNER,
		ZOMBIE_MEDIC,
		ZOMBIE_MURDERER,
		ZOMBIE_OPPRESSOR,
		ZOMBIE_QUARTERMASTER,
		ZOMBIE_RUGGER_MEN,
		ZOMBIE_TANK,
		ZOMBIE_BOOMER,

		// Count
		LAST,

		// Old ids read from StageData/StageDataN; StageWaves remaps them to the ones above
		ZOMBIE_NORMAL_WRESTLER_BALD = 100,
		ZOMBIE_NORMAL_THIEF,
		ZOMBIE_NORMAL_MEDIC,
		ZOMBIE_NORMAL_NURSE,
		ZOMBIE_NORMAL_WATER,
		ZOMBIE_NORMAL_WRESTLER,
		ZOMBIE_NORMAL_BOMBER,
		ZOMBIE_NORMAL_SOLDIER,
		ZOMBIE_NORMAL_DESTROYER,
		ZOMBIE_NORMAL_PRESS,
		ZOMBIE_NORMAL_MANAGER,
	}

	// a weapon's save state: 1 locked, 2 unlocked (can be bought), 3 owned
	public enum WEAPON_STATE
	{
		NONE = 0,
		LOCK,
		UNLOCK,
		OWNER
	}

	// OPEN: an unlocked weapon not yet announced
	public enum WEAPON_SHOW_STATE
	{
		NONE = 0,
		OPEN
	}

	public enum WEAPON
	{
        // Normal
		NONE = -1,
		COLT1911,
		M16,
		SAWED_OFF_SHOTGUN,
		RPG_7,
		M134,
		AK47,
		M4_SUPER_90,
		P90,
		REVOLVER,
		UZI,
		K_9,
		IZH_43,
		FAMAS_F1,
		MP_5,
		G36K,
		GLOCK18,
		SPAS_12,
		SCAR_L,
		UMP45,
        KSG_15,
		
		/// <summary>
		/// LAST is 20, the count of normal weapons; GRENADE, BARREL and BOOMER (100 to 102) lie
		/// beyond it.
		/// </summary>
		LAST,
        
		// Grenade
		GRENADE = 100,
		BARREL,
		BOOMER,
	}

	public enum WEAPON_ICON
	{
		// Normal
		NONE = -1,
		/// <summary>
		/// Same names and order as WEAPON, so values 0 to 19 match one to one.
		/// </summary>
		COLT1911,
		M16,
		SAWED_OFF_SHOTGUN,
		RPG_7,
		M134,
		AK47,
		M4_SUPER_90,
		P90,
		REVOLVER,
		UZI,
		K_9,
		IZH_43,
		FAMAS_F1,
		MP_5,
		G36K,
		GLOCK18,
		SPAS_12,
		SCAR_L,
		UMP45,
        KSG_15,
		
		LAST,
        
		// Grenade
		GRENADE = 100,
	}
	
	public enum EFFECT
	{
        NONE = -1,
		MUZZLE_FLASH = 0,
		HIT_EFFECT,
		SPARK,
		EXPLOSION_AREA,
		EXPLOSION,
		TAIL,
		EXPLOSION_GRENADE,
		SPARKS,
		EXPLOSION_ROCKET,
		ROCK_EFFECT,
		ROCK_CRASH,
		STOMP,
		HELICOPTER_DUST,
		BOOMER_EXPLOSION,
		BUFF_AREA,
		HEAL,
		BARRIER,
		SHOCKWAVE,
		MUZZLE_FLASH_PISTOL,
		MUZZLE_FLASH_ASSAULT_RIFLE,
		MUZZLE_FLASH_BAZOOKA,
		MUZZLE_FLASH_MINIGUN,
        
		LAST,

		/// <summary>
		/// Declared after LAST: HIT_PARTICLE is 1 and EFFECT_BAZOOKA is 20, while LAST stays 22.
		/// </summary>
		HIT_PARTICLE = HIT_EFFECT,
		EFFECT_BAZOOKA = MUZZLE_FLASH_BAZOOKA,
	}

	public enum UI
	{
		NONE = -1,
		HP_BAR = 0,
		EFFECT_NAIL,
		EFFECT_TEETH,
		ENEMY_DAMAGE,
		NUMBER_BLUE,
		EXPLOSION_UI,
		ARROW,
		TALK,
		FOCUS,
		
		LAST	
	}

	public enum PROP
	{
		NONE = -1,
		ROCK = 0,
		BARREL,
		
		LAST,

		/// <summary>
		/// EXPLOSIVE_BOX is index 1, the same prefab as BARREL.
		/// </summary>
		EXPLOSIVE_BOX = BARREL,
		// no prefab in mPropPrefabList
		BOX = 100,
	}

	public enum STAGE
	{
		NONE = -1,
		STAGE1 = 0,
		LAST
	}

	void Awake()
	{
		sPM = this;
	}

	public static PrefabManager GetInstance()
	{
		return sPM;
	}

	public GameObject GetPlayerPrefab(PLAYER player)
	{
		return mPlayerPrefabList[(int)player];
	}

	public GameObject GetEnemyPrefab(ENEMY enemy)
	{
		return mEnemyPrefabList[(int)enemy];
	}

	public GameObject GetWeaponPrefab(WEAPON weapon)
	{
		return mWeaponPrefabList[(int)weapon];
	}

	public GameObject GetEffectPrefab(EFFECT effect)
	{
		return mEffectPrefabList[(int)effect];
	}

	/// <summary>
	/// Takes a WEAPON value and relies on WEAPON_ICON sharing its numbering.
	/// </summary>
	public GameObject GetWeaponIconPrefab(WEAPON weaponIcon)
	{
		return mWeaponIconPrefabList [(int)weaponIcon];
	}
	
	public GameObject GetUIPrefab(UI ui)
	{
		return mUIPrefabList[(int)ui];
	}

	public GameObject GetPropPrefab(PROP prop)
	{
		return mPropPrefabList[(int)prop];
	}

	public GameObject GetStagePrefab(STAGE stage)
	{
		return mStagePrefabList[(int)stage];
	}
}
