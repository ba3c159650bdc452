/*
 * Tracks play statistics: a kill counter per enemy type and per weapon type, the last survival
 * score and the best one, stored through SaveDataHandler behind a versioned header. init builds
 * fresh counter arrays and load replaces them with saved ones. The add and get methods index the
 * arrays by casting the enum id to int. Before init or load the counts are 0, so adds are ignored
 * and gets return 0.
 */
using UnityEngine;

public class GamePlayDataUnit {
	int iArrayKillZombieCount;
	CLong[] lKillZombieCount;

	int iArrayKillWeaponCount;
	CLong[] lKillWeaponCount;

	long lNowSurvivalPoint;		// 0 이면 해당 점수로 플레이한 데이터 없음.
	long lMaxSurvivalPoint;

	SaveDataHandler mSaveHandler;

	public GamePlayDataUnit() {
		mSaveHandler = new SaveDataHandler();
	}

	public void release() {
		free();
	}

	/// <summary>
	/// Releases and drops both counter arrays but keeps the counts, so init or load must follow
	/// before the counters are used again.
	/// </summary>
	public void free() {
		if ( lKillZombieCount != null ) {
			for ( int i=0 ; i<iArrayKillZombieCount ; i++ ) {
				if ( lKillZombieCount[i] != null ) {
					lKillZombieCount[i].release();
					lKillZombieCount[i] = null;
				}
			}
			lKillZombieCount = null;
		}

		if ( lKillWeaponCount != null ) {
			for ( int i=0 ; i<iArrayKillWeaponCount ; i++ ) {
				if ( lKillWeaponCount[i] != null ) {
					lKillWeaponCount[i].release();
					lKillWeaponCount[i] = null;
				}
			}
			lKillWeaponCount = null;
		}
	}

	/** 초기화 */
	public void init() {
		free();

		// Fixed sizes for a new record: 9 enemy counters and 20 weapon counters.
		iArrayKillZombieCount = 9;
		lKillZombieCount = new CLong[iArrayKillZombieCount];
		for ( int i=0 ; i<iArrayKillZombieCount ; i++ ) {
			lKillZombieCount[i] = new CLong();
		}

		iArrayKillWeaponCount = 20;
		lKillWeaponCount = new CLong[iArrayKillWeaponCount];
		for ( int i=0 ; i<iArrayKillWeaponCount ; i++ ) {
			lKillWeaponCount[i] = new CLong();
		}

		lNowSurvivalPoint = 0;
		lMaxSurvivalPoint = 0;
	}

	public void load( DataQueue queue ) {
		if ( queue == null )	return;

		free();

		int ver = mSaveHandler.loadHeader(queue);
		if ( ver >= 1 ) {
			// Each count is read before its array, which needs it for the entries that follow.
			iArrayKillZombieCount	= mSaveHandler.load(queue,iArrayKillZombieCount);
			lKillZombieCount		= mSaveHandler.load(queue,lKillZombieCount,iArrayKillZombieCount);
			iArrayKillWeaponCount	= mSaveHandler.load(queue,iArrayKillWeaponCount);
			lKillWeaponCount		= mSaveHandler.load(queue,lKillWeaponCount,iArrayKillWeaponCount);
			lNowSurvivalPoint		= mSaveHandler.load(queue,lNowSurvivalPoint);
			lMaxSurvivalPoint		= mSaveHandler.load(queue,lMaxSurvivalPoint);
		}
		mSaveHandler.setOffset(queue);
	}

	/// <summary>
	/// Tallies fields in the same order and of the same kinds that save writes and load reads; the
	/// three must change together or saved data will not line up.
	/// </summary>
	public int getSaveSize() {
		int ver = 1;
		mSaveHandler.setHeaderSize();
		if ( ver >= 1 ) {
			mSaveHandler.addSize(lKillZombieCount, iArrayKillZombieCount);
			mSaveHandler.addSize(lKillWeaponCount, iArrayKillWeaponCount);
			mSaveHandler.addSize(lNowSurvivalPoint);
			mSaveHandler.addSize(lMaxSurvivalPoint);
		}
		return mSaveHandler.getSaveSize();
	}

	/// <summary>
	/// Writes the header, with the size from getSaveSize, before the fields.
	/// </summary>
	public void save( DataQueue queue ) {
		if ( queue == null )	return;

		int ver = 1;
		mSaveHandler.saveHeader(queue,getSaveSize(),ver);
		if ( ver >= 1 ) {
			mSaveHandler.save(queue,lKillZombieCount,iArrayKillZombieCount);
			mSaveHandler.save(queue,lKillWeaponCount,iArrayKillWeaponCount);
			mSaveHandler.save(queue,lNowSurvivalPoint);
			mSaveHandler.save(queue,lMaxSurvivalPoint);
		}
	}

	/** 좀비 킬 수 추가 */
	public void addZomebieKillCount( PrefabManager.ENEMY zombie_id, int count ) {
		int nIndex = (int)zombie_id;

		// Ids outside the array range are ignored rather than throwing.
		if ( nIndex >= 0 && nIndex < iArrayKillZombieCount ) {
			lKillZombieCount[nIndex].plus(count);
		}
	}

	/** 좀비 킬 수 얻기 */
	public long getZombieKillCount( PrefabManager.ENEMY zombie_id ) {
		int nIndex = (int)zombie_id;

		if ( nIndex >= 0 && nIndex < iArrayKillZombieCount ) {
			return lKillZombieCount[nIndex].get();
		}

		return 0;
	}

	/** 무기 킬 수 추가 */
	public void addWeaponKillCount( PrefabManager.WEAPON weapon_id, int count ) {
		int nIndex = (int)weapon_id;

		if ( nIndex >= 0 && nIndex < iArrayKillWeaponCount ) {
			lKillWeaponCount[nIndex].plus(count);
		}
	}

	/** 무기 킬 수 얻기 */
	public long getWeaponKillCount( PrefabManager.ENEMY zombie_id ) {
		int nIndex = (int)zombie_id;

		if ( nIndex >= 0 && nIndex < iArrayKillWeaponCount ) {
			return lKillWeaponCount[nIndex].get();
		}

		return 0;
	}

	/** 플레이한 서바이벌 점수 갱신 */
	public void setNowSurvivalPoint( long point ) {
		// Overwrites unconditionally, unlike setMaxSurvivalPoint.
		lNowSurvivalPoint = point;
	}

	/** 플레이한 서바이벌 점수 얻기 */
	public long getNowSurvivalPoint() {
		return lNowSurvivalPoint;
	}

	/** 서바이벌 점수 최대값 갱신 */
	public void setMaxSurvivalPoint( long point ) {
		// Only raises the stored best, e.g. best 500 with point 300 stays 500, while point 800
		// makes it 800.
		if ( point > lMaxSurvivalPoint ) {
			lMaxSurvivalPoint = point;
		}
	}

	/** 서바이벌 점수 최대값 얻기 */
	public long getMaxSurvivalPoint() {
		return lMaxSurvivalPoint;
	}

	public void log( string tag ) {
	}
}
