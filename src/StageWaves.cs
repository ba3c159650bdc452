/*
 * Builds and runs the enemy waves of one play. Init fills mWaveList for the game mode, either from
 * fixed values (BOSS, COINBONUS) or by reading a binary stage file from Resources. Each Step call
 * spawns at most one enemy, picking a type at random weighted by how many of each remain. NextWave
 * moves the wave index on; in SURVIVAL it also advances the stage and rebuilds the list through
 * Init, so survival always plays wave slot 0. The kill and total counters reset whenever a wave
 * list is built or changed.
 */
using UnityEngine;   

public class StageWaves
{
	public enum REGENTYPE
	{
		NORMAL = 0,
		DROP,
	}

	GameDefine.GAMETYPE mGameType;
	int mAreaIdx;
	int mStageIdx;

	/// <summary>
	/// Only NextWave increments this, and Init does not reset it, so a SURVIVAL rebuild keeps
	/// counting.
	/// </summary>
	int mWaveIdx;

	int mRegenerationCooldown;
	int mRegenerationCount;
	int mLosingStreak;

	int mCurrentTotalEnemyCount;
	int mKillEnemyCount;

	/// <summary>
	/// SURVIVAL and BOSS hold one wave, COINBONUS three, and STAGE as many as the file gives the
	/// chosen stage.
	/// </summary>
	StageData_Wave[] mWaveList;
	
	static float sDropPercentWeight;
	static float sHastePercentWeight;
	
	/// <summary>
	/// mFrame counts down the spawn cooldown; mStopRegenFrame pauses Step entirely while it is
	/// above zero.
	/// </summary>
	int mFrame;
	int mStopRegenFrame;
	
	/// <summary>
	/// mWaveIdx is set before Init because the survival level reads it.
	/// </summary>
	public StageWaves( GameDefine.GAMETYPE gameType, int areaIdx, int stageIdx, int regenerationCooldown, int regenerationCount, int losingStreak )
	{
		mWaveIdx = 0;
		Init( gameType, areaIdx, stageIdx, regenerationCooldown, regenerationCount, losingStreak );
	}

	/// <summary>
	/// Overwrites the mode, indices and regeneration settings, then builds mWaveList for the mode.
	/// Only BOSS, COINBONUS, SURVIVAL and STAGE build a list; any other mode leaves mWaveList as it
	/// was, and the GetLeftEnemyCount call at the end needs a list to exist.
	/// </summary>
	public void Init( GameDefine.GAMETYPE gameType, int areaIdx, int stageIdx, int regenerationCooldown, int regenerationCount, int losingStreak )
	{
		mGameType = gameType;

		mAreaIdx = areaIdx;
		mStageIdx = stageIdx;

		mRegenerationCooldown = regenerationCooldown;
		mRegenerationCount = regenerationCount;
		mLosingStreak = losingStreak;
		
		if ( mGameType == GameDefine.GAMETYPE.BOSS )
		{
			mWaveList = new StageData_Wave[ 1 ];
			mWaveList[0] = new StageData_Wave( 1 );
			
			// A single tank at the level held in GameStartData.mBossLevel; Step later applies
			// GameStartData.mBossHp to it.
			mWaveList[0].mEnemyList[0] = new StageData_Enemy( PrefabManager.ENEMY.ZOMBIE_TANK, 1, GameStartData.mBossLevel );
		}
		else if ( mGameType == GameDefine.GAMETYPE.COINBONUS )
		{
			// COINBONUS: three waves like the first stage's first, five ZOMBIE_ACIDER at level 1 each,
			// so cards are dealt between them.
			mWaveList = new StageData_Wave[ 3 ];
			mWaveList[0] = new StageData_Wave( 1 );
			mWaveList[1] = new StageData_Wave( 1 );
			mWaveList[2] = new StageData_Wave( 1 );

			mWaveList[0].mEnemyList[0] = new StageData_Enemy( PrefabManager.ENEMY.ZOMBIE_ACIDER, 5, 1 );
			mWaveList[1].mEnemyList[0] = new StageData_Enemy( PrefabManager.ENEMY.ZOMBIE_ACIDER, 5, 1 );
			mWaveList[2].mEnemyList[0] = new StageData_Enemy( PrefabManager.ENEMY.ZOMBIE_ACIDER, 5, 1 );
		}
		else if ( mGameType == GameDefine.GAMETYPE.SURVIVAL )
		{
			// NextWave calls Init before it increments mWaveIdx, so the first two survival waves
			// use level 1 and the third uses level 3.
			int	 level = mWaveIdx * 2 + 1;	// 레벨로 인해 왔다 갔다 하는걸 방지.
	
			int index = areaIdx;
			if ( index >= 6 )
			{
				// Areas from 6 on reuse files 3 to 6: area 6 maps to index 2 (StageData3), area 9
				// to index 5 (StageData6), and area 10 back to index 2.
				index = 2 + ( (index-2) % 4 );
			}
			// The file is read in order as ints: one leading value that is skipped, the stage
			// count, then each stage's wave count, each wave's entry count, and for each entry the
			// enemy id, count and level type.
			DataQueue dat = new DataQueue( ( Resources.Load( "StageData/StageData" +(index+1) ) as TextAsset ) .bytes );
			dat.GetInt();
			int stage_num = dat.GetInt();
			
			StageData[] stageData = new StageData[ stage_num ];
			
			// Every stage before stageIdx is still parsed, because its ints must be consumed to
			// reach the wanted stage. Parsing stops after stageIdx; if stageIdx is not below the
			// stage count, mWaveList is not set here.
			for ( int n1 = 0; n1 < stage_num; ++n1 )
			{
				int wave_num = dat.GetInt();
				stageData[n1] = new StageData( 1 );
				// One wave of each stage is picked at random and stored as the only wave of that
				// stage, although all the waves are still read.
				int ran = Random.Range(0, wave_num);
				for ( int n2 = 0; n2 < wave_num; ++n2 )
				{
					int enemy_num = dat.GetInt();
					
					if ( ran == n2 )
					{
						stageData[n1].mWaveList[0] = new StageData_Wave( enemy_num );
					}
					for ( int n3 = 0; n3 < enemy_num; ++n3 )
					{
						int enemy = dat.GetInt();
						int total_count = dat.GetInt();
						int level_type = dat.GetInt();
		
						if ( ran == n2 )
						{
							// Maps each listed ZOMBIE_NORMAL type to another type; ids that are
							// not listed pass through unchanged.
							switch( enemy )
							{
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_WRESTLER_BALD:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_THIEF:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_FAST_RUNNER;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_MEDIC:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_MEDIC;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_NURSE:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_WATER:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_WRESTLER:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_BOMBER:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_BOOMER;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_SOLDIER:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_MURDERER;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_DESTROYER:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_PRESS:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_OPPRESSOR;
								break;
							case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_MANAGER:
								enemy = (int)PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER;
								break;
							}
							// The file's level type is ignored here; the computed survival level
							// is used instead.
							stageData[n1].mWaveList[0].mEnemyList[n3] = new StageData_Enemy( (PrefabManager.ENEMY)enemy, total_count, level );
						}
					}
				}
				if ( stageIdx == n1 )
				{
					mWaveList = stageData[n1].mWaveList;
					break;
				}
			}

			dat.Release();
			dat = null;
		}
		else if ( mGameType == GameDefine.GAMETYPE.STAGE )
		{
			int index = areaIdx;
			if ( index >= 6 )
			{
				index = 2 + ( (index-2) % 4 );
			}
			DataQueue dat = new DataQueue( ( Resources.Load( "StageData/StageData" +(index+1) ) as TextAsset ) .bytes );

			dat.GetInt();
			int stage_num = dat.GetInt();
			
			StageData[] stageData = new StageData[ stage_num ];
			
			for ( int n1 = 0; n1 < stage_num; ++n1 )
			{
				int wave_num = dat.GetInt();
				// STAGE keeps every wave of the chosen stage, in file order.
				stageData[n1] = new StageData( wave_num );
				for ( int n2 = 0; n2 < wave_num; ++n2 )
				{
					int enemy_num = dat.GetInt();
					
					stageData[n1].mWaveList[n2] = new StageData_Wave( enemy_num );
					for ( int n3 = 0; n3 < enemy_num; ++n3 )
					{
						int enemy = dat.GetInt();
						int total_count = dat.GetInt();
						int level_type = dat.GetInt();
		
						// Same remapping as in the SURVIVAL branch, but here the file's level type
						// is kept as the enemy level.
						switch( enemy )
						{
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_WRESTLER_BALD:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_THIEF:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_FAST_RUNNER;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_MEDIC:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_MEDIC;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_NURSE:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_WATER:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_WRESTLER:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_ACIDER;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_BOMBER:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_BOOMER;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_SOLDIER:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_MURDERER;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_DESTROYER:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_RUGGER_MEN;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_PRESS:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_OPPRESSOR;
							break;
						case (int)PrefabManager.ENEMY.ZOMBIE_NORMAL_MANAGER:
							enemy = (int)PrefabManager.ENEMY.ZOMBIE_QUARTERMASTER;
							break;
						}
						stageData[n1].mWaveList[n2].mEnemyList[n3] = new StageData_Enemy( (PrefabManager.ENEMY)enemy, total_count, level_type );
					}
				}
				
				if ( stageIdx == n1 )
				{
					mWaveList = stageData[n1].mWaveList;
					break;
				}
			}

			dat.Release();
			dat = null;
		}
		
		// The counters restart for the new list; mCurrentTotalEnemyCount records how many enemies
		// the current wave starts with.
		mKillEnemyCount = 0;

		mCurrentTotalEnemyCount = GetLeftEnemyCount();
	}

	/// <summary>
	/// Replaces the waves without touching mWaveIdx, so the index must still be valid for the new
	/// list.
	/// </summary>
	public void SetWaveList( StageData_Wave[]	waveList )
	{
		mWaveList = waveList;

		mKillEnemyCount = 0;

		mCurrentTotalEnemyCount = GetLeftEnemyCount();
	}

	/// <summary>
	/// SURVIVAL never reaches a last wave. Otherwise, with 3 waves, index 2 is the last because 2 +
	/// 1 &gt;= 3.
	/// </summary>
	public bool IsLastWave()
	{
		if ( mGameType == GameDefine.GAMETYPE.SURVIVAL )
		{
			return false;
		}
		if ( mWaveIdx+1 >= GetTotalWave() )
		{
			return true;
		}
		return false;
	}

	public bool NextWave()
	{
		if ( mGameType == GameDefine.GAMETYPE.SURVIVAL )
		{
			// Survival jumps five stages per wave and carries into the next area at 20: area 0,
			// stage 17 becomes 22, which turns into area 1, stage 2.
			int max_stage = 20;
			mStageIdx += 5;
			if ( mStageIdx >= max_stage )
			{
				mAreaIdx += mStageIdx / max_stage;
				mStageIdx = mStageIdx % max_stage;
			}
			// Rebuilds slot 0 from the new area and stage before mWaveIdx is incremented below.
			Init( mGameType, mAreaIdx, mStageIdx, mRegenerationCooldown, mRegenerationCount, mLosingStreak );
		}
		else
		{
			// On the last wave this returns false without changing any state.
			if ( IsLastWave() )
			{
				return false;
			}
		}

		
		mWaveIdx++;

		mKillEnemyCount = 0;

		mCurrentTotalEnemyCount = GetLeftEnemyCount();

		return true;
	}

	public int GetWaveIdx()
	{
		return mWaveIdx;
	}

	public int GetTotalWave()
	{
		return mWaveList.Length;
	}
	
	/// <summary>
	/// Returns the enemy spawned by this call, or null while paused, while cooling down, or when
	/// the wave has nothing left.
	/// </summary>
	public Enemy Step()
	{
		int i, j;
		int count;
		float hx, hy, hz;
		Enemy p = null;

		bool bPercent;
		bool bPercentHaste;
		bool bPercentGiant;

		// While a stop is set, the cooldown does not advance either.
		if ( mStopRegenFrame > 0 )
		{
			--mStopRegenFrame;
			return null;
		}
		
		// A spawn is attempted when mFrame reaches 0, which then resets it to the cooldown. A
		// cooldown of 3 therefore gives an attempt on every fourth call (0, then 3, 2, 1 counted
		// down).
		if ( mFrame <= 0 )
		{
			mFrame = mRegenerationCooldown;
	
			count = GetLeftEnemyCount();
			if ( count > 0 )
			{
				int idx = mWaveIdx;
				if ( mGameType == GameDefine.GAMETYPE.SURVIVAL )
				{
					idx = 0;	// 서바이벌은 스테이지가 바뀌어도 웨이브는 계속 증가.
				}
				int enemyTypeCount = mWaveList[idx].mEnemyList.Length;
				StageData_Enemy[] eList = mWaveList[idx].mEnemyList;
				
				// Weighted pick: the roll is compared with a running sum of the remaining counts.
				// With A = 2 and B = 3 left, rolls 0 and 1 spawn A, and 2 to 4 spawn B.
				int enemyRegenTypeIdx = Random.Range( 0, count );
				count = 0;
				for ( i = 0; i < enemyTypeCount; ++i )
				{
					if ( eList[i].mEnemyIdx != PrefabManager.ENEMY.NONE )
					{
						if ( eList[i].mEnemyCount > 0 )
						{
							count += eList[i].mEnemyCount;
							if ( enemyRegenTypeIdx < count )
							{
								// As written, CheckDropPercent, CheckHastePercent and
								// CheckGiantPercent all return false, so only the plain spawn
								// takes effect.
								bPercent = CheckDropPercent( eList[i].mEnemyIdx );
								bPercentHaste = CheckHastePercent( eList[i].mEnemyIdx );
								bPercentGiant = CheckGiantPercent( eList[i].mEnemyIdx );
								
								// Plain spawn: x within 5 of the stage centre, y at 0, z between 0
								// and 15. The drop variant starts higher, at z -5 and closer to
								// the centre.
								hy = 0;
								hz = Random.Range( 15f, 0f );

								hx = Random.Range( -5f, 5f );
								if ( bPercent && !bPercentGiant )
								{
									hy = 3;
									hz = -5;
									hx = Random.Range( -2f, 2f );
								}
								
								GameProcess game = GameProcess.GetInstance();
								p = game.AddEnemy( eList[i].mEnemyIdx, game.GetStageCenter().x+hx, hy, hz, eList[i].mEnemyLevel );
								
								if ( bPercentHaste )
								{
									p.SetBuffDebuff( BuffDebuff.BUFF_DEBUFF.BUFF_HASTE_POTENCIAL, 99999999, 0f, 0 );
								}
								
								if ( bPercentGiant )
								{
									p.SetGiant();
								}
								
								// Only one of these scales applies: giant first, then haste, then
								// drop.
								if ( bPercentGiant )
								{
									p.SetHPScale( 10.0f );
								}
								else if ( bPercentHaste )
								{
									p.SetHPScale( 5.0f );
								}
								else if ( bPercent )
								{
									p.SetHPScale( 4.0f );
								}
								

								// This call comes after any scale above; stage indices 8 and 18
								// count from 0.
								if ( mGameType == GameDefine.GAMETYPE.STAGE && mAreaIdx >= 2 )
								{
									if ( mStageIdx == 8 || mStageIdx == 18 ) // 스테이지 9, 19
									{
										p.SetHPScale( 1.5f );
									}
								}
								
								// Decrementing the entry makes GetLeftEnemyCount fall and shifts
								// the weighted pick toward the other entries.
								eList[i].mEnemyCount--;
								
								if ( bPercent && !bPercentGiant )
								{
									p.SetMotion( Character.MOTION.MOTION_DROP );
								}
								
								if ( p.GetEnemyIdx() == PrefabManager.ENEMY.ZOMBIE_TANK )
								{
									// A stored boss HP above zero replaces the tank's own HP, and
									// the resulting HP is passed to GetEnemyCountInfo().SetHp.
									if ( GameStartData.mBossHp > 0 )
									{
										p.SetHp( GameStartData.mBossHp );
									}
									game.GetEnemyCountInfo().SetHp( p.GetHp() );
								}
			
								// Stops after one spawn per call.
								break;
							}
						}
					}
				}
			}
		}
		else
		{
			--mFrame;
		}

		return p;
	}

	public int GetLeftEnemyCount()
	{
		return GetLeftEnemyCount( mWaveIdx );
	}

	/// <summary>
	/// Sums the wave's remaining counts, skipping NONE entries; SURVIVAL always reads slot 0. A
	/// waveIdx outside the list throws.
	/// </summary>
	public int GetLeftEnemyCount( int waveIdx )
	{
		if ( mGameType == GameDefine.GAMETYPE.SURVIVAL )
		{
			waveIdx = 0 ;// 서바이벌은 스테이지가 바뀌어도 웨이브는 계속 증가.
		}
		int enemyTypeCount = mWaveList[waveIdx].mEnemyList.Length;
		StageData_Enemy[] eList = mWaveList[waveIdx].mEnemyList;

		int iRes = 0;
		for ( int i = 0; i < enemyTypeCount; ++i )
		{
			if ( eList[i].mEnemyIdx != PrefabManager.ENEMY.NONE )
			{
				iRes += eList[i].mEnemyCount;
			}
		}

		return iRes;
	}

	/// <summary>
	/// The wave size captured when the list was built or NextWave ran; unlike GetLeftEnemyCount, it
	/// does not drop as enemies spawn.
	/// </summary>
	public int GetCurrentTotalEnemyCount()
	{
		return mCurrentTotalEnemyCount;
	}
	
	/// <summary>
	/// Sums, over every wave, the prefab's HP at each entry's level times the entry's original
	/// count, so spawned enemies still count. Example: 5 enemies at a level with 100 HP add 500.
	/// </summary>
	public float GetTotalEnemyHp()
	{
		float fRes = 0;;

		int totalWave = GetTotalWave();
		for ( int i = 0; i < totalWave; ++i )
		{
			int enemyTypeCount = mWaveList[i].mEnemyList.Length;
			StageData_Enemy[] eList = mWaveList[i].mEnemyList;

			for ( int j = 0; j < enemyTypeCount; ++j )
			{
				if ( eList[j].mEnemyIdx != PrefabManager.ENEMY.NONE )
				{
					fRes += PrefabManager.GetInstance().GetEnemyPrefab( eList[j].mEnemyIdx ).GetComponent<Enemy>().GetStat_Hp( eList[j].mEnemyLevel ) * eList[j].mEnemyTotalCount;
				}
			}

		}
		return fRes;
	}

	/// <summary>
	/// Sums the original counts over all waves. Unlike the HP total, it includes NONE entries, and
	/// it returns a float.
	/// </summary>
	public float GetTotalEnemyCount()
	{
		float fRes = 0;;

		int totalWave = GetTotalWave();
		for ( int i = 0; i < totalWave; ++i )
		{
			int enemyTypeCount = mWaveList[i].mEnemyList.Length;
			StageData_Enemy[] eList = mWaveList[i].mEnemyList;

		for ( int j = 0; j < enemyTypeCount; ++j )
		{
				fRes += eList[j].mEnemyTotalCount;
			}

		}
		return fRes;
	}

	/// <summary>
	/// Returns the running total, which Init, SetWaveList and NextWave reset to 0.
	/// </summary>
	public int AddKillEnemyCount( int count )
	{
		mKillEnemyCount += count;
		return mKillEnemyCount;
	}
	
	public int GetKillEnemyCount()
	{
		return mKillEnemyCount;
	}
	
	/// <summary>
	/// Step reads the new cooldown at its next reset; the count is only stored for
	/// GetRegenerationCount.
	/// </summary>
	public void SetRegeneration( int cooldown, int count )
	{
		mRegenerationCooldown = cooldown;
		mRegenerationCount = count;
	}
	
	/// <summary>
	/// The next Step call that is not paused attempts a spawn at once.
	/// </summary>
	public void ResetFrame()
	{
		mFrame = 0;
	}
	
	public int GetRegenerationCount()
	{
		return mRegenerationCount;
	}	
	/// <summary>
	/// Step returns null for the next frame calls and leaves mFrame untouched meanwhile.
	/// </summary>
	public void StopRegen( int frame )
	{
		mStopRegenFrame = frame;
	}
		
	
	/// <summary>
	/// STAGE areas from index 4 on take their level from the position instead of the argument: area
	/// 5, stage 13 gives 10 + 2 + 1 = 13.
	/// </summary>
	public int GetLevel( int level )
	{
		
		if ( mGameType == GameDefine.GAMETYPE.STAGE && mAreaIdx >= 4 )	// 5스테이지 이후 레벨 체인지.
		{
			return 10 + ( (mAreaIdx-4) * 2 ) + (mStageIdx/10);	// 한 스테이지당 10웨이브.
		}
		return level;
	}
	
	public bool CheckMaskPercent( PrefabManager.ENEMY enemyIdx )
	{
		return false;
	}
	
	/// <summary>
	/// Integer Random.Range excludes the upper bound, so the result is 1, 2 or 3.
	/// </summary>
	public float GetMaskHP()
	{
		return Random.Range( 1, 4);
	}
		
	public bool CheckDropPercent( PrefabManager.ENEMY enemyIdx )
	{
		return false;
	}
	
	public bool CheckHastePercent( PrefabManager.ENEMY enemyIdx )
	{
		return false;
	}
	
	public bool CheckGiantPercent( PrefabManager.ENEMY enemyIdx )
	{
		return false;
	}
}
