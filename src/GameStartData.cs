/*
 * Describes how a play should start. GameStartData holds static mode, area, stage and boss values,
 * plus references to the player, weapon and card records. GameStartDataPlayer and
 * GameStartDataWeapon are field bags whose constructors pass everything on to set.
 * GameStartDataCard keeps one float per CARD value in an array indexed directly by the enum value.
 * StageWaves reads mBossLevel and mBossHp from here when it builds and spawns a boss.
 */
using UnityEngine;

public class GameStartData
{
	public static bool			mInit;
	public static bool			mDebugMode;
	public static string		mMenuSceneName;
	public static GameDefine.GAMETYPE mGameType;
	public static int			mAreaIndex;
	public static int			mStageIndex;
	public static int			mStageLosingStreak;
	public static int			mStagePlayCount;
	public static bool			mAutoPlay;
	public static bool 			mTutorial;
	
	/// <summary>
	/// mBossLevel sets the tank's level in a BOSS wave; a mBossHp above zero replaces a spawned
	/// tank's HP in StageWaves.Step.
	/// </summary>
	public static int 			mBossLevel;
	public static float 		mBossHp;
	
	public static GameStartDataPlayer 	mPlayer;
	public static GameStartDataWeapon[] mWeapon;
	
	public static GameStartDataCard mCard;
	
	/// <summary>
	/// Resets the scalar fields only; mPlayer, mWeapon and mCard keep whatever they referenced
	/// before.
	/// </summary>
	public static void Init()
	{
		mInit = true;
		mDebugMode = false;
		mMenuSceneName = null;
		mGameType = GameDefine.GAMETYPE.NONE;
		mAreaIndex = 0;
		mStageIndex = 0;
		mStageLosingStreak = 0;
		mStagePlayCount = 0;
		mAutoPlay = false;
		mTutorial = false;
		
		mBossLevel = 0;
		mBossHp = 0;
	}
}

public class GameStartDataPlayer
{
	public string strName;
	
	public PrefabManager.PLAYER PlayerID;
	public float Attack;
	public float Defense;
	public float Stamina;
	public float Recovery;
	public float Resistance;
	public float Critical;
	public float Pierce;
	public float ExpUp;
	public float PointUp;
	
	public int ShieldCount;
	public int BulletCount;
	public int BombCount;
	
	/// <summary>
	/// Default record: null name, PLAYER.NONE, and every stat and count at zero.
	/// </summary>
	public GameStartDataPlayer()
	{
		set( null, PrefabManager.PLAYER.NONE, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0, 0, 0 );
	}
	public GameStartDataPlayer( string name, PrefabManager.PLAYER playerId, float attack, float defense, float stamina, float recovery, float resistance, float critical, float pierce, float expup, float pointup, int shield, int bullet, int bomb )
	{
		set( name, playerId, attack, defense, stamina, recovery, resistance, critical, pierce, expup, pointup, shield, bullet, bomb );
	}
	/// <summary>
	/// Copies each argument into its matching field; both constructors go through here, so a new
	/// field must be added to this parameter list as well.
	/// </summary>
	public void set( string name, PrefabManager.PLAYER playerId, float attack, float defense, float stamina, float recovery, float resistance, float critical, float pierce, float expup, float pointup, int shield, int bullet, int bomb )
	{
		strName = name;
		
		PlayerID = playerId;
		Attack = attack;
		Defense = defense;
		Stamina = stamina;
		Recovery = recovery;
		Resistance = resistance;
		Critical = critical;
		Pierce = pierce;
		ExpUp = expup;
		PointUp = pointup;
		
		ShieldCount = shield;
		BulletCount = bullet;
		BombCount = bomb;
	}
};

public class GameStartDataWeapon
{
	public PrefabManager.WEAPON ID;
	
	public float Attack;
	public float ShootSpeed;
	public float Magazine;
	public float Reload;
	public float BulletCount;
	public float Critical;
	public float Pierce;
	public float Accuracy;
	public float Multishot;
	public float Durability;
	
	public GameStartDataWeapon( PrefabManager.WEAPON id, float attack, float shootspeed, float magazine, float reload, float bulletcount, float critical, float pierce, float accuracy, float multishot, float durability )
	{
		set( id, attack, shootspeed, magazine, reload, bulletcount, critical, pierce, accuracy, multishot, durability );
	}
	/// <summary>
	/// This is an ordinary void method, so it resets an existing instance to COLT1911 with every
	/// stat at zero rather than building a new one.
	/// </summary>
	public void Weapon()
	{
		set( PrefabManager.WEAPON.COLT1911, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f );
	}
	/// <summary>
	/// Passes every argument unchanged to set.
	/// </summary>
	public void Weapon( PrefabManager.WEAPON id, float attack, float shootspeed, float magazine, float reload, float bulletcount, float critical, float pierce, float accuracy, float multishot, float durability )
	{
		set( id, attack, shootspeed, magazine, reload, bulletcount, critical, pierce, accuracy, multishot, durability );
	}
	public void set( PrefabManager.WEAPON id, float attack, float shootspeed, float magazine, float reload, float bulletcount, float critical, float pierce, float accuracy, float multishot, float durability )
	{
		ID = id;
		Attack = attack;
		ShootSpeed = shootspeed;
		Magazine = magazine;
		Reload = reload;
		BulletCount = bulletcount;
		Critical = critical;
		Pierce = pierce;
		Accuracy = accuracy;
		Multishot = multishot;
		Durability = durability;
	}
};


public class GameStartDataCard
{
	/// <summary>
	/// The values have gaps (3, 23 to 25, 28 and 30 are not assigned), so the array below has slots
	/// that no name maps to; they stay 0.
	/// </summary>
	public enum CARD
	{
		POINT = 0,
		BULLETTIME,	
		COIN,	
		EXP = 4,	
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
		HEADSHOT_POINT = 26,
		HEADSHOT_ATTACK,
		BOOM_DAMAGE = 29,
		TANKZOMBIE_DAMAGE = 31,
		BOSS_DAMAGE,
		BULLET_DROP,
		FEMAIL_POINT,
		MAIL_POINT,
		TANK_POINT,
		ANIMAL_POINT,
		MAIL_DAMAGE,
		FEMAIL_DAMAGE,
		ANIMAL_DAMAGE,
	}
	
	public const CARD MIN_CARD = CARD.POINT;
	/// <summary>
	/// ANIMAL_DAMAGE is 40, the largest value, so the array gets 41 slots.
	/// </summary>
	public const CARD MAX_CARD = CARD.ANIMAL_DAMAGE;
	
	float[] mCardPercent;
	
	public GameStartDataCard()
	{
		// One slot for each value from 0 to MAX_CARD, indexed by the CARD cast to int.
		mCardPercent = new float[ (int)MAX_CARD+1 ];
	}
	/// <summary>
	/// After release, set and add do nothing and get returns 0, because each of them checks for a
	/// null array; init has no such check, so call it only while the array exists.
	/// </summary>
	public void release()
	{
		mCardPercent = null;
	}
	/// <summary>
	/// Sets every slot to 0. A new array already starts at zero, so this matters when a card record
	/// is reused.
	/// </summary>
	public void init()
	{
		for ( int i = 0; i <= (int)MAX_CARD; ++i )
		{
			mCardPercent[i] = 0f;
		}
	}
	
	/// <summary>
	/// Overwrites the stored value; ids that cast outside 0 to MAX_CARD are ignored.
	/// </summary>
	public void set( CARD cardId, float percent )
	{
		int i = (int)cardId;
		if ( mCardPercent != null && i >= 0 && i <= (int)MAX_CARD )
		{
			mCardPercent[i] = percent;
		}
	}
	
	/// <summary>
	/// Returns 0 for an out-of-range id or after release, the same as for a card that was never
	/// set.
	/// </summary>
	public float get( CARD cardId )
	{
		int i = (int)cardId;
		if ( mCardPercent != null && i >= 0 && i <= (int)MAX_CARD )
		{
			return mCardPercent[i];
		}
		return 0f;
	}
	
	/// <summary>
	/// Accumulates: adding 5 and then 10 to COIN leaves 15.
	/// </summary>
	public void add( CARD cardId, float percent )
	{
		int i = (int)cardId;
		if ( mCardPercent != null && i >= 0 && i <= (int)MAX_CARD )
		{
			mCardPercent[i] += percent;
		}
	}
}
