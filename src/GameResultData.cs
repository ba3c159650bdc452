/*
 * All fields are static, so readers share them without an instance. Init sets mInit, zeroes every
 * counter, sets the result to EXIT and the rank to RANK_D, and clears the weapon list.
 */
using UnityEngine;

public class GameResultData : MonoBehaviour
{
	public enum RESULTCODE
	{
		EXIT		= 0,
		GAMECLEAR	,
		GAMEOVER	,
		NONE		,	// no result: no game end sets it
	};
	/// <summary>
	/// RANK_E and RANK_NONE share the value 0 with NOTHING, and RANK_S is 5, above RANK_D's 4, so
	/// the numeric order does not follow the letter order.
	/// </summary>
	public enum RANK
	{
		NOTHING	= 0,		// no rank yet (a stage never cleared)
		RANK_E	= NOTHING,
		RANK_NONE	= NOTHING,
		RANK_A	= 1,
		RANK_B	,
		RANK_C	,
		RANK_D	,
		RANK_S	,
	};
	
	public static bool			mInit;
	public static RESULTCODE	mResultCode;
	public static int			mKill;
	public static int			mCombo;
	public static int			mHeadShot;
	public static float			mDamage;
	public static float			mAttack;
	public static int			mBossKill;
	public static float			mScore;
	public static int			mWave;
	public static float 		mExp;
	public static int			mCoin;
	public static RANK			mRank;
	public static int 			mBossLevel;
	public static float			mBossHp;
	public static float			mBossMaxHp;
	public static bool			mAdReward;
	public static WeaponData[] 	mWeaponDataList;
	
	/// <summary>
	/// A play that never sets the result or the rank therefore reports EXIT and RANK_D.
	/// </summary>
	public static void Init()
	{
		mInit = true;
		mResultCode = RESULTCODE.EXIT;
		mKill = 0;
		mCombo = 0;
		mHeadShot = 0;
		mDamage = 0;
		mAttack = 0;
		mBossKill = 0;
		mScore = 0;
		mWave = 0;
		mExp = 0;
		mCoin = 0;
		mRank = RANK.RANK_D;
		mBossLevel = 0;
		mBossHp = 0;
		mBossMaxHp = 0;
		mAdReward = false;
		mWeaponDataList = null;
	}
}
