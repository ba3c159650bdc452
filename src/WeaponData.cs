/*
 * Tracks one weapon's live state during play: its resolved stats, magazine and reserve ammo, shots
 * fired, and countdowns for cooldown and reload. Stats come either from a Weapon prefab at an
 * upgrade level, through PrefabManager, or directly from the caller. Both Set overloads then zero
 * the counters and call Reload, so the magazine starts full from the reserve. A reserve of -1
 * means unlimited ammo: Reload and AddLeftBullet leave it as is, and IsBulletEmpty never reports
 * such a weapon empty. Each countdown method lowers its counter by one per call, and shots fired
 * lower the reported durability by up to 0.2.
 */
using UnityEngine;

public class WeaponData
{
	/// <summary>
	/// 武器の種類
	/// </summary>
	public enum WEAPON_TYPE
	{
		/// <summary>
		/// GetWeaponType returns NONE for any weapon it has no case for; it never returns LAST.
		/// </summary>
		NONE = -1,
		PISTOL,
		SUBMACHINE_GUN,
		ASSAULT_RIFLE,
		SHOTGUN,
		BAZOOKA,
		MINIGUN,

		LAST
	};

	public PrefabManager.WEAPON	mWeaponIdx;

	// 装填中の弾数
	public int		mBullet;

	// ゲーム中に消費されていない弾数
	public int		mLeftBullet;

	// 消費した弾の数
	public int		mUsedBullet;

	// 現在のクールダウン自動カウンタ
	public float	mCooldownFrame;

	// 現在のリロード自動カウンタ
	public float	mReloadCountdown;

	// 武器の耐久力
	public float	mDurability;
	
	public float	mStat_Power;		// 攻撃力			レベル依存
	public float	mStat_Cooldown;		// 連射力			レベル依存
	public int		mStat_Magazine;		// 弾倉				レベル依存
	public float	mStat_Reload;		// 装填時間			レベル依存
	public int		mStat_Bullet;		// 弾数				レベル依存
	public float	mStat_Critical;		// クリティカル装置	レベル依存
	public float	mStat_Pierce;		// 貫通力装置		レベル依存
	public float	mStat_Accuracy;		// 命中補正装置		レベル依存
	public float	mStat_Multishot;	// 多重化装置		レベル依存

	/// <summary>
	/// Only the level-based Set assigns this; the direct-value Set leaves it unchanged.
	/// </summary>
	public int		mLevel;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public WeaponData()
	{
		// Leaves every stat and counter at zero and does not call Reload, so the object holds no
		// ammo until one of the Set overloads runs.
		mWeaponIdx = PrefabManager.WEAPON.NONE;
	}
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="weaponIdx">武器</param>
	/// <param name="level">強化レベル</param>
	/// <param name="durability">武器の耐久力</param>
	public WeaponData( PrefabManager.WEAPON weaponIdx, int level, float durability )
	{
		Set( weaponIdx, level, durability );
	}
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public WeaponData( PrefabManager.WEAPON weaponIdx, int stat_bullet, float stat_power, int stat_magazine, float stat_cooldown
	                   , float stat_reload, float stat_critical, float stat_pierce, float stat_accuracy, float stat_multishot, float durability )
	{
		Set( weaponIdx, stat_bullet, stat_power, stat_magazine, stat_cooldown, stat_reload, stat_critical, stat_pierce, stat_accuracy, stat_multishot, durability );
	}

	/// <summary>
	/// 数値を直接セット
	/// </summary>
	public void Set( PrefabManager.WEAPON weaponIdx, int stat_bullet, float stat_power, int stat_magazine, float stat_cooldown
	                , float stat_reload, float stat_critical, float stat_pierce, float stat_accuracy, float stat_multishot, float durability )
	{
		mWeaponIdx		= weaponIdx;
		
		mBullet			= 0;
		// stat_bullet is the total reserve, and -1 keeps it unlimited. The closing Reload moves up
		// to one magazine out of it: with magazine 30 and bullets 90, mBullet ends at 30 and
		// mLeftBullet at 60.
		mLeftBullet		= stat_bullet;
		mUsedBullet		= 0;
		mCooldownFrame	= 0;
		mReloadCountdown = 0;
		mDurability		= durability;

		mStat_Power		= stat_power;
		mStat_Cooldown	= stat_cooldown;
		mStat_Magazine	= stat_magazine;
		mStat_Reload	= stat_reload;
		mStat_Bullet	= stat_bullet;
		mStat_Critical	= stat_critical;
		mStat_Pierce	= stat_pierce;
		mStat_Accuracy	= stat_accuracy;
		mStat_Multishot	= stat_multishot;

		// 初めから装填済み
		Reload();
	}

	/// <summary>
	/// 強化レベルのステータスを参照してセット
	/// </summary>
	public void Set( PrefabManager.WEAPON weaponIdx, int level, float durability )
	{
		mWeaponIdx		= weaponIdx;
		mLevel			= level;

		// Reads this level's stats from the prefab's Weapon component. If the component is
		// missing, the stat fields keep their earlier values, which are zero on a new object. The
		// int casts truncate the magazine and bullet values.
		Weapon weapon = PrefabManager.GetInstance().GetWeaponPrefab( weaponIdx ).GetComponent<Weapon>();
		if( weapon != null )
		{
			mStat_Power		= weapon.GetStat_Attack( level );
			mStat_Cooldown	= weapon.GetStat_Cooldown( level );
			mStat_Magazine	= (int)weapon.GetStat_Magazine( level );
			mStat_Reload	= weapon.GetStat_Reload( level );
			mStat_Bullet	= (int)weapon.GetStat_Bullet( level );
			mStat_Critical	= weapon.GetStat_Critical( level );
			mStat_Pierce	= weapon.GetStat_Pierce( level );
			mStat_Accuracy	= weapon.GetStat_Accuracy( level );
			mStat_Multishot	= weapon.GetStat_Multishot( level );
		}

		mBullet			= 0;
		// The reserve starts at the level's full bullet total, which already includes two
		// magazines from GetStat_Bullet; Reload then moves one magazine's worth into mBullet.
		mLeftBullet		= mStat_Bullet;
		mUsedBullet		= 0;
		mCooldownFrame	= 0;
		mReloadCountdown = 0;
		mDurability		= durability;

		// 初めから装填済み
		Reload();
	}

	/// <summary>
	/// 強化レベルを変え、ステータスを再計算する
	/// </summary>
	public void SetLevel( int level )
	{
		// Goes through Set, so current ammo, shots fired and countdowns are all reset and the
		// magazine is refilled. Only mDurability carries over, without the wear from shots fired
		// that GetWeaponDurability would subtract.
		Set( mWeaponIdx, level, mDurability );
	}

	/// <summary>
	/// ゲーム中の弾数を弾倉へ装填する
	/// </summary>
	public int Reload()
	{
		// Asks for a full magazine; the overload below trims the request to the free space and the
		// reserve.
		return Reload( mStat_Magazine );
	}
	
	/// <summary>
	/// Returns how many rounds moved. Trace: magazine 30, mBullet 12, reserve 10, count 30 → free
	/// space 18 → limited by the reserve to 10 → reserve 0, mBullet 22, returns 10. With an
	/// unlimited reserve, only the free space limits it.
	/// </summary>
	public int Reload( int count )
	{
		// 0以下ならば何もしない
		if( count <= 0 )
		{
			return 0;
		}
		
		// 最大数を超えない
		count = Mathf.Min( count, mStat_Magazine - mBullet );
		
		// 無限以外ならば
		if( mLeftBullet != -1 )
		{
			// 残りの数以上を装填しない
			count = Mathf.Min( mLeftBullet, count );
			
			// 残りの数を減らす
			mLeftBullet -= count;
		}
		
		// 装填した数だけ足す
		mBullet += count;
		
		return count;
	}

	/// <summary>
	/// 連射クールダウンをセット
	/// </summary>
	public void SetCooldownFrame()
	{
		mCooldownFrame = mStat_Cooldown;
	}
	
	/// <summary>
	/// 連射クールダウンをパーセントでセット
	/// </summary>
	public void SetCooldownFrame( float percent )
	{
		// percent is on a 0-100 scale: mStat_Cooldown 10 with percent 50 gives 5.
		mCooldownFrame = mStat_Cooldown*percent/100.0f;
	}

	/// <summary>
	/// 連射クールダウン更新
	/// </summary>
	public float CooldownFrameCount()
	{
		// Counts down one per call, stops at zero and returns what is left, so zero means the
		// cooldown has run out. A value of 2.5 goes to 1.5, then 0.5, then 0 after clamping.
		if( mCooldownFrame > 0 )
		{
			if( --mCooldownFrame < 0 )
			{
				mCooldownFrame = 0;
			}
		}
		return mCooldownFrame;
	}

	/// <summary>
	/// リロードクールダウンをセット
	/// </summary>
	/// <param name="frame">Frame.</param>
	public void SetReloadFrame(int frame)
	{
		// Replaces the stat-based reload time with an explicit number of ticks.
		mReloadCountdown = frame;
	}
	/// <summary>
	/// リロードクールダウンをセット
	/// </summary>
	public void SetReloadFrame()
	{
		mReloadCountdown = mStat_Reload;
	}

	/// <summary>
	/// リロードカウント更新
	/// </summary>
	public float ReloadFrameCount()
	{
		// The same one-per-call countdown as CooldownFrameCount, applied to the reload counter.
		if( mReloadCountdown > 0 )
		{
			if( --mReloadCountdown < 0 )
			{
				mReloadCountdown = 0;
			}
		}
		return mReloadCountdown;
	}

	/// <summary>
	/// ゲーム中携行弾数を変更
	/// </summary>
	public void AddLeftBullet( int count )
	{
		// 無限弾は除外
		if( mLeftBullet == -1 )
		{
			return;
		}

		// count may be negative to spend from the reserve; the result is floored at zero.
		mLeftBullet += count;

		// 0以下にしない
		if( mLeftBullet < 0 )
		{
			mLeftBullet = 0;
		}
	}

	/// <summary>
	/// 弾倉の弾数を変更する
	/// </summary>
	public void AddMagazineBullet( int count )
	{
		// Only the lower bound is enforced; the magazine count can be raised above mStat_Magazine.
		mBullet += count;

		// 0以下にしない
		if( mBullet < 0 )
		{
			mBullet = 0;
		}
	}

	/// <summary>
	/// 弾数を減らし、消費した弾の数を数える
	/// </summary>
	public void BulletMinus()
	{
		// Takes the round from the magazine first, then from a positive reserve. mUsedBullet rises
		// on every call, even when both are empty, or when the magazine is empty and the reserve
		// is unlimited.
		if( mBullet > 0)
		{
			--mBullet;
		}
		else if( mLeftBullet > 0)
		{
			--mLeftBullet;
		}

		++mUsedBullet;
	}

	/// <summary>
	/// 弾が空かどうかを判定する。true = 空っぽ
	/// </summary>
	public bool IsBulletEmpty()
	{
		// An unlimited reserve of -1 never counts as empty.
		return mBullet == 0 && mLeftBullet == 0;
	}

	/// <summary>
	/// 武器の相対的な威力を返す
	/// </summary>
	public float GetRelativePower()
	{
		// Multiplier relative to 1; weapons with no case, including NONE, keep 1.
		float power = 1;
		switch(mWeaponIdx)
		{
			case PrefabManager.WEAPON.COLT1911:
			case PrefabManager.WEAPON.GLOCK18:
				power = 0.9f;
				break;
			case PrefabManager.WEAPON.M16:
			case PrefabManager.WEAPON.AK47:
			case PrefabManager.WEAPON.FAMAS_F1:
			case PrefabManager.WEAPON.G36K:
			case PrefabManager.WEAPON.SCAR_L:
				power = 1.3f;
				break;
			case PrefabManager.WEAPON.M134:
				power = 2;
				break;
			case PrefabManager.WEAPON.RPG_7:
				power = 4.5f;
				break;
			case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN:
			case PrefabManager.WEAPON.REVOLVER:
				power = 1.5f;
				break;
			case PrefabManager.WEAPON.P90:
			case PrefabManager.WEAPON.UZI:
			case PrefabManager.WEAPON.K_9:
			case PrefabManager.WEAPON.MP_5:
			case PrefabManager.WEAPON.UMP45:
				power = 1.1f;
				break;
			case PrefabManager.WEAPON.M4_SUPER_90:
			case PrefabManager.WEAPON.IZH_43:
			case PrefabManager.WEAPON.SPAS_12:
			case PrefabManager.WEAPON.KSG_15:
				power = 1;
				break;
		}

		return power;
	}

	/// <summary>
	/// 消費した弾による低下を加味した武器の耐久力を0.0 ~ 1.0の値で返す
	/// </summary>
	public float GetWeaponDurability()
	{
		// When no shots have been fired, or the total is unlimited (-1), mDurability is returned
		// as stored, without the 0..1 clamp below.
		if( mUsedBullet <= 0 || mStat_Bullet < 0 )
		{
			return mDurability;
		}

		float power = 0.2f; // 性能低下度合い
		int remainingCount = mStat_Bullet - mUsedBullet;
		if( remainingCount < 0 )
		{
			remainingCount = 0;
		}
		
		// 消費した弾の割合に性能低下度合いを掛けて耐久力から引く
		float subDurability = ( 1.0f - (float)remainingCount / (float)mStat_Bullet ) * power;
		float ret = mDurability - subDurability;
		if( ret < 0 )
		{
			ret = 0;
		}
		if( ret > 1.0f )
		{
			ret = 1.0f;
		}

		return ret;
	}

	/// <summary>
	/// 武器から種類を取得する
	/// </summary>
	static public WEAPON_TYPE GetWeaponType( PrefabManager.WEAPON weaponIdx )
	{
		// Unlisted weapons, including NONE, map to WEAPON_TYPE.NONE.
		WEAPON_TYPE type = WEAPON_TYPE.NONE;
		switch( weaponIdx )
		{
		case PrefabManager.WEAPON.COLT1911:
		case PrefabManager.WEAPON.REVOLVER:
		case PrefabManager.WEAPON.GLOCK18:
			type = WEAPON_TYPE.PISTOL;
			break;
			
		case PrefabManager.WEAPON.P90:
		case PrefabManager.WEAPON.UZI:
		case PrefabManager.WEAPON.K_9:
		case PrefabManager.WEAPON.MP_5:
		case PrefabManager.WEAPON.UMP45:
			type = WEAPON_TYPE.SUBMACHINE_GUN;
			break;
			
		case PrefabManager.WEAPON.M16:
		case PrefabManager.WEAPON.AK47:
		case PrefabManager.WEAPON.FAMAS_F1:
		case PrefabManager.WEAPON.G36K:
		case PrefabManager.WEAPON.SCAR_L:
			type = WEAPON_TYPE.ASSAULT_RIFLE;
			break;
			
		case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN:
		case PrefabManager.WEAPON.M4_SUPER_90:
		case PrefabManager.WEAPON.IZH_43:
		case PrefabManager.WEAPON.SPAS_12:
		case PrefabManager.WEAPON.KSG_15:
			type = WEAPON_TYPE.SHOTGUN;
			break;
			
		case PrefabManager.WEAPON.RPG_7:
			type = WEAPON_TYPE.BAZOOKA;
			break;
			
		case PrefabManager.WEAPON.M134:
			type = WEAPON_TYPE.MINIGUN;
			break;
		}

		return type;
	}
}
