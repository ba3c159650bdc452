/*
 * Plain containers for parsed wave data: a stage holds waves, and each wave holds enemy entries.
 * Each entry keeps a remaining count that spawning decrements, next to its original total.
 */
using UnityEngine;

public class StageData_Enemy
{
	public PrefabManager.ENEMY mEnemyIdx;
	public int mEnemyCount;
	public int mEnemyTotalCount;
	public int mEnemyLevel;

	public StageData_Enemy( PrefabManager.ENEMY enemyIdx, int enemyCount, int enemyLevel )
	{
		mEnemyIdx = enemyIdx;
		mEnemyCount = enemyCount;
		// The total stays fixed, so HP and count totals still reflect the full wave after enemies
		// spawn.
		mEnemyTotalCount = enemyCount;
		mEnemyLevel = enemyLevel;
	}
};

public class StageData_Wave
{
	public StageData_Enemy[] mEnemyList;

	public StageData_Wave( int enemyListLen )
	{
		mEnemyList = new StageData_Enemy[ enemyListLen ];
	}
};

public class StageData
{
	public StageData_Wave[] mWaveList;

	public StageData( int waveListLen )
	{
		mWaveList = new StageData_Wave[ waveListLen ];
	}
};
