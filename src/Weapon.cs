/*
 * Holds a weapon prefab's stat bounds and turns them into stats for a given upgrade level, plus
 * display names and a few scene helpers. Each stat getter interpolates linearly between its Min
 * field (level 1) and its Max field (mStat_MaxLevel). WeaponData.Set calls these getters when a
 * level is set and keeps the results. Cooldown ignores the level, and the bullet count adds two
 * magazines unless it is -1. The static name lookups need only a PrefabManager.WEAPON value, so no
 * instance is required.
 */
using UnityEngine;

public class Weapon : PauseableObject
{
	/// <summary>
	/// Identifies which weapon this prefab is; the instance name lookup and Info read it.
	/// </summary>
	[SerializeField]
	private	PrefabManager.WEAPON	mWeaponIdx;
	
	/// <summary>
	/// Each Min/Max pair holds the stat at level 1 and at mStat_MaxLevel; the matching GetStat_
	/// method interpolates between the two.
	/// </summary>
	[SerializeField]
	private	float				mStat_AttackMin;
	
	[SerializeField]
	private	float				mStat_AttackMax;
	
	[SerializeField]
	private	float				mStat_CooldownMin;
	
	[SerializeField]
	private	float				mStat_CooldownMax;
	
	[SerializeField]
	private	float				mStat_MagazineMin;
	
	[SerializeField]
	private	float				mStat_MagazineMax;
	
	[SerializeField]
	private	float				mStat_ReloadMin;
	
	[SerializeField]
	private	float				mStat_ReloadMax;
	
	[SerializeField]
	private	float				mStat_BulletMin;
	
	[SerializeField]
	private	float				mStat_BulletMax;
	
	[SerializeField]
	private	float				mStat_CriticalMin;
	
	[SerializeField]
	private	float				mStat_CriticalMax;
	
	[SerializeField]
	private	float				mStat_PierceMin;
	
	[SerializeField]
	private	float				mStat_PierceMax;
	
	[SerializeField]
	private	float				mStat_AccuracyMin;
	
	[SerializeField]
	private	float				mStat_AccuracyMax;

	[SerializeField]
	private	float				mStat_MultishotMin;
	
	[SerializeField]
	private	float				mStat_MultishotMax;
	
	/// <summary>
	/// Level at which each stat reaches its Max value; it must be greater than 1, because
	/// mStat_MaxLevel - 1 is the divisor in every interpolating getter.
	/// </summary>
	[SerializeField]
	private	int					mStat_MaxLevel;

	/// <summary>
	/// 武器のインデックスを返す
	/// </summary>
	public PrefabManager.WEAPON GetWeaponIdx()
	{
		return mWeaponIdx;
	}

	/// <summary>
	/// 攻撃力を返す
	/// </summary>
	public float GetStat_Attack( int level )
	{
		// Float interpolation with no rounding: with Min 10, Max 30, mStat_MaxLevel 5 and level 3,
		// the result is 10 + 20*2/4 = 20. Levels outside 1..mStat_MaxLevel go past the bounds
		// instead of clamping.
		float result	= mStat_AttackMin + (mStat_AttackMax - mStat_AttackMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );
		return result;
	}
	
	/// <summary>
	/// 連射力を返す
	/// </summary>
	public float GetStat_Cooldown( int level )
	{
		float result = mStat_CooldownMax; // レベルを上げても短くならない

		return result;
	}
	
	/// <summary>
	/// 装填数を返す
	/// </summary>
	public float GetStat_Magazine( int level )
	{
		// Returned as a float; WeaponData truncates it with an int cast, so 7.8 becomes 7.
		float result	= mStat_MagazineMin + (mStat_MagazineMax - mStat_MagazineMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );

		return result;
	}
	
	/// <summary>
	/// 再装填時間を返す
	/// </summary>
	public float GetStat_Reload( int level )
	{
		float result = mStat_ReloadMin + (mStat_ReloadMax - mStat_ReloadMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );
		
		return result;
	}
	
	/// <summary>
	/// 弾数を返す
	/// </summary>
	public float GetStat_Bullet( int level )
	{
		float result	= mStat_BulletMin + (mStat_BulletMax - mStat_BulletMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );

		// 弾数が-1（無限）以外ならば
		if( result != -1 )
		{
			// Adds two magazines at this level, truncated first: an interpolated 60 with a
			// magazine of 7.8 gives 60 + 7*2 = 74. The -1 test is an exact float compare, so it
			// holds at level 1 when Min is -1, or at any level when both bounds are -1.
			result += (int)this.GetStat_Magazine( level ) * 2;
		}

		return result;
	}
	
	/// <summary>
	/// クリティカルを返す
	/// </summary>
	public float GetStat_Critical( int level )
	{
		float result	= mStat_CriticalMin + (mStat_CriticalMax - mStat_CriticalMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );
		
		return result;
	}
	
	/// <summary>
	/// 貫通を返す
	/// </summary>
	public float GetStat_Pierce( int level )
	{
		float result	= mStat_PierceMin + (mStat_PierceMax - mStat_PierceMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );
		
		return result;
	}
	
	/// <summary>
	/// 命中を返す
	/// </summary>
	public float GetStat_Accuracy( int level )
	{
		float result	= mStat_AccuracyMin + (mStat_AccuracyMax - mStat_AccuracyMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );
		
		return result;
	}

	/// <summary>
	/// 多段化を返す
	/// </summary>
	public float GetStat_Multishot( int level )
	{
		float result	= mStat_MultishotMin + (mStat_MultishotMax - mStat_MultishotMin)*( level - 1 ) / ( mStat_MaxLevel - 1 );
		
		return result;
	}

	/// <summary>
	/// 武器の情報を全てコンソールに出力する
	/// </summary>
	public void Info()
	{
		// Logs the raw Min/Max bounds of every stat and the max level, not the values for any
		// level; each label is joined straight to its number with no separator.
		Debug.Log( "# 무기 정보 : " + GetWeaponName( mWeaponIdx ) );

		Debug.Log( "## 공격력" + mStat_AttackMin + " ~ " + mStat_AttackMax );
		Debug.Log( "## 연사력" + mStat_CooldownMin + " ~ " + mStat_CooldownMax );
		Debug.Log( "## 탄창" + mStat_MagazineMin + " ~ " + mStat_MagazineMax );
		Debug.Log( "## 재장전" + mStat_ReloadMin + " ~ " + mStat_ReloadMax );
		Debug.Log( "## 총알갯수" + mStat_BulletMin + " ~ " + mStat_BulletMax );
		Debug.Log( "## 크리티컬" + mStat_CriticalMin + " ~ " + mStat_CriticalMax );
		Debug.Log( "## 관통률" + mStat_PierceMin + " ~ " + mStat_PierceMax );
		Debug.Log( "## 명중률" + mStat_AccuracyMin + " ~ " + mStat_AccuracyMax );
		Debug.Log( "## 멀티샷" + mStat_MultishotMin + " ~ " + mStat_MultishotMax );
		Debug.Log( "## 최고레벨" + mStat_MaxLevel );
	}

	/// <summary>
	/// この武器の名前を返す
	/// </summary>
	public string GetWeaponName()
	{
		return GetWeaponName( mWeaponIdx );
	}

	/// <summary>
	/// 武器の名前を返す
	/// </summary>
	static public string GetWeaponName( PrefabManager.WEAPON weaponIdx )
	{
		string ret = null;
		switch( weaponIdx )
		{
		case PrefabManager.WEAPON.COLT1911:				ret = "Colt M1911"			;break;
		case PrefabManager.WEAPON.M16:					ret = "M16"					;break;
		case PrefabManager.WEAPON.SAWED_OFF_SHOTGUN:	ret = "Sawed-off shotgun"	;break;
		case PrefabManager.WEAPON.RPG_7:				ret = "RPG-7"				;break;
		case PrefabManager.WEAPON.M134:					ret = "M134"				;break;
		case PrefabManager.WEAPON.AK47:					ret = "AK47"				;break;
		case PrefabManager.WEAPON.M4_SUPER_90:			ret = "M4 Super 90"			;break;
		case PrefabManager.WEAPON.P90:					ret = "P90"					;break;
		case PrefabManager.WEAPON.REVOLVER:				ret = "Revolver"			;break;
		case PrefabManager.WEAPON.UZI:					ret = "UZI"					;break;
		case PrefabManager.WEAPON.K_9:					ret = "K-9"					;break;
		case PrefabManager.WEAPON.IZH_43:				ret = "IZH-43"				;break;
		case PrefabManager.WEAPON.FAMAS_F1:				ret = "Famas F1"			;break;
		case PrefabManager.WEAPON.MP_5:					ret = "MP5"					;break;
		case PrefabManager.WEAPON.G36K:					ret = "G36K"				;break;
		case PrefabManager.WEAPON.GLOCK18:				ret = "Glock 18"			;break;
		case PrefabManager.WEAPON.SPAS_12:				ret = "SPAS-12"				;break;
		case PrefabManager.WEAPON.SCAR_L:				ret = "SCAR-L"				;break;
		case PrefabManager.WEAPON.UMP45:				ret = "UMP45"				;break;
		case PrefabManager.WEAPON.KSG_15:				ret = "KSG15"				;break;
		}

		// Both branches return ret, so a value with no case, such as NONE, yields null.
		if( ret == null )
		{
			return null;
		}
		else
		{
			return ret;
		}
	}
	
	/// <summary>
	/// 武器の種類の名前を返す
	/// </summary>
	static public string GetWeaponTypeName( PrefabManager.WEAPON weaponIdx )
	{
		// Appending to null with += gives only the appended text, so each case returns just its
		// label; NONE, LAST or any unmapped type returns null.
		string ret = null;
		switch( WeaponData.GetWeaponType( weaponIdx ) )
		{
		case WeaponData.WEAPON_TYPE.PISTOL:			ret	+= "手枪"		;break;
		case WeaponData.WEAPON_TYPE.SUBMACHINE_GUN:	ret	+= "冲锋枪"		;break;
		case WeaponData.WEAPON_TYPE.ASSAULT_RIFLE:	ret	+= "突击步枪"	;break;
		case WeaponData.WEAPON_TYPE.SHOTGUN:		ret	+= "散弹枪"		;break;
		case WeaponData.WEAPON_TYPE.BAZOOKA:		ret	+= "火箭筒"		;break;
		case WeaponData.WEAPON_TYPE.MINIGUN:		ret	+= "轻机枪"		;break;
		}

		return ret;
	}

	/// <summary>
	/// 武器を回転する
	/// </summary>
	public void Rotate( float angleY )
	{
		// The child named Center is the pivot, so the model turns in place around that point on
		// the world Y axis; angleY is in degrees and adds to the current rotation on each call.
		Transform target = GameProcess.GetTransformInChildren( gameObject, "Center" );
		transform.RotateAround( target.position, Vector3.up, angleY );
	}

	/// <summary>
	/// 武器のライトプローブの使用を設定する。true = ブレンド。false = 使用しない。
	/// </summary>
	public void SetLightProbes( bool blendProbes )
	{
		// Applies to every MeshRenderer on this object and its active children, replacing whatever
		// usage each one had.
		MeshRenderer[] meshs = GetComponentsInChildren< MeshRenderer>();
		if( meshs != null )
		{
			for( int i = 0; i < meshs.Length; ++i )
			{
				if( blendProbes )
				{
					meshs[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
				}
				else
				{
					meshs[i].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
				}
			}
		}
	}
}
